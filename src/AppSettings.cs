using System.Configuration;
namespace Handy
{
 public static class AppSettings
 {
  /// <summary>
  /// Adds the key to the program's settings file, or updates its value, and saves the file.
  /// </summary>
  public static void AddUpdateAppSettings(string key, string value)
  {
   Configuration configuration = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
   KeyValueConfigurationCollection settings = configuration.AppSettings.Settings;
   if (settings[key] == null)
   {
    settings.Add(key, value);
   }
   else
   {
    settings[key].Value = value;
   }
   configuration.Save(ConfigurationSaveMode.Modified);
  }
  /// <summary>
  /// Returns the key's value, or null when the settings file does not hold the key.
  /// </summary>
  public static string SelectAppSettings(string key)
  {
   // Read from the file, as Mono's ConfigurationManager.AppSettings keeps the values it first read.
   KeyValueConfigurationElement setting = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None).AppSettings.Settings[key];
   return setting == null ? null : setting.Value;
  }
 }
}
