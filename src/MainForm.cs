using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Handy.Pos;
namespace Handy
{
 public class MainForm : Form
 {
  // The customer's number being entered: null until a click in the customer area starts an entry.
  private string number;
  private IContainer components;
  private Label lblNumber;
  private Label lblCustomer;
  public MainForm()
  {
   this.InitializeComponent();
   this.Text = GlobalLoginVO.StoreNames;
   // The login window hands this form to Program.ac and closes, so the form shows itself.
   base.Show();
  }
  private void MainForm_MouseClick(object sender, MouseEventArgs e)
  {
   if (EasyPos.Customer(e))
   {
    this.number = "";
   }
   else if (EasyPos.Submit(e))
   {
    if (this.number != null)
    {
     this.lblCustomer.Text = this.number;
     this.number = null;
    }
   }
   else if (this.number != null)
   {
    string key = EasyPos.Number(e);
    this.number = (key == "CLR") ? "" : this.number + key;
   }
   this.lblNumber.Text = this.number;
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
   this.lblNumber = new Label();
   this.lblCustomer = new Label();
   base.SuspendLayout();
   this.lblNumber.Location = new Point(20, 20);
   this.lblNumber.Name = "lblNumber";
   this.lblNumber.Size = new Size(300, 40);
   this.lblCustomer.Location = new Point(340, 20);
   this.lblCustomer.Name = "lblCustomer";
   this.lblCustomer.Size = new Size(440, 40);
   base.AutoScaleMode = AutoScaleMode.None;
   base.ClientSize = new Size(800, 400);
   base.Controls.Add(this.lblNumber);
   base.Controls.Add(this.lblCustomer);
   base.Name = "MainForm";
   base.StartPosition = FormStartPosition.CenterScreen;
   base.MouseClick += this.MainForm_MouseClick;
   base.ResumeLayout(false);
  }
 }
}
