using System.Windows.Forms;
namespace Handy
{
 public class MyButton : Button
 {
 }
}
