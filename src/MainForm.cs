using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace Handy
{
 public class MainForm : Form
 {
  private IContainer components;
  public MainForm()
  {
   this.InitializeComponent();
   // The login window hands this form to Program.ac and closes, so the form shows itself.
   base.Show();
  }
  protected override void Dispose(bool disposing)
  {
   if (disposing && this.components != null)
   {
    this.components.Dispose();
   }
   base.Dispose(disposing);
  }
  private void InitializeComponent()
  {
   base.SuspendLayout();
   base.AutoScaleMode = AutoScaleMode.None;
   base.ClientSize = new Size(800, 400);
   base.Name = "MainForm";
   base.StartPosition = FormStartPosition.CenterScreen;
   this.Text = "Handy";
   base.ResumeLayout(false);
  }
 }
}
