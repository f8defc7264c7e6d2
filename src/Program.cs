using System;
using System.Windows.Forms;
namespace Handy
{
 internal static class Program
 {
  public static ApplicationContext ac;
  [STAThread]
  private static void Main()
  {
   Application.EnableVisualStyles();
   Application.SetCompatibleTextRenderingDefault(false);
   Program.ac = new ApplicationContext(new LoginForm());
   Application.Run(Program.ac);
  }
 }
}
