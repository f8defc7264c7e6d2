using System.Configuration;
namespace Handy
{
 public static class AppSettings
 {
  // The program's settings file, opened once: reads and writes go through it, as Mono's
  // ConfigurationManager.AppSettings keeps the values it first read.
  private static readonly Configuration configuration = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
  /// <summary>
  /// Adds the key to the program's settings file, or updates its value, and saves the file.
  /// </summary>
  public static void AddUpdateAppSettings(string key, string value)
  {
   KeyValueConfigurationCollection settings = AppSettings.configuration.AppSettings.Settings;
   if (settings[key] == null)
   {
    settings.Add(key, value);
   }
   else
   {
    settings[key].Value = value;
   }
   AppSettings.configuration.Save(ConfigurationSaveMode.Modified);
  }
  /// <summary>
  /// Returns the key's value, or null when the settings file does not hold the key.
  /// </summary>
  public static string SelectAppSettings(string key)
  {
   KeyValueConfigurationElement setting = AppSettings.configuration.AppSettings.Settings[key];
   return setting == null ? null : setting.Value;
  }
 }
}
