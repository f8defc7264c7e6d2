using System.Linq;
using System.Windows.Forms;
using Handy.Pos;
using Xunit;
namespace Handy.Tests
{
 public class MainFormTests
 {
  private static MouseEventArgs At(int x, int y)
  {
   return new MouseEventArgs(MouseButtons.Left, 1, x, y, 0);
  }
  [Fact]
  public void EasyPosAreasOnTheShippedSettings()
  {
   Assert.Equal(new[] { "7", "8", "9", "5", "1", "0", "00", "CLR", "" }, new[] { At(50, 100), At(170, 100), At(270, 100), At(170, 200), At(50, 260), At(50, 350), At(170, 350), At(270, 350), At(10, 200) }.Select(EasyPos.Number));
   Assert.Equal(new[] { true, false }, new[] { EasyPos.Submit(At(600, 200)), EasyPos.Submit(At(400, 200)) });
   Assert.Equal(new[] { true, false }, new[] { EasyPos.Customer(At(400, 200)), EasyPos.Customer(At(600, 200)) });
  }
  [Fact]
  public void ClicksEnterAndSubmitTheCustomersNumber()
  {
   MainForm form = new MainForm();
   foreach (MouseEventArgs e in new[] { At(400, 200), At(50, 100), At(170, 100), At(270, 350), At(50, 260), At(330, 200), At(170, 350), At(600, 200) })
   {
    LoginFormTests.Raise(form, "OnMouseClick", e);
   }
   Assert.Equal("100", form.Controls["lblCustomer"].Text);
   form.Close();
  }
 }
}
