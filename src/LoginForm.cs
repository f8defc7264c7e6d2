/*
 * A borderless login window that posts the typed id and password to a server, fills the shared
 * GlobalLoginVO values from the JSON reply, and on success saves the id and an AES-encrypted
 * password to app settings. On load those saved values are read back and decrypted into the
 * fields. If no store sequence is set yet, Login then runs at once. The id box shows a grey
 * placeholder while empty. Enter moves from id to password and then submits. Closing ends the
 * process unless a store sequence is already set, in which case a new MainForm is assigned first.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Authentication;
using System.Text;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
namespace Handy
{
 public class LoginForm : Form
 {
  /// <summary>
  /// Raw settings values as read in Load; strPw here is still the encrypted form.
  /// </summary>
  private string strId;
  private string strPw;
  /// <summary>
  /// Set only when a reply is parsed; if the request yields no text, Login returns whatever value
  /// this held before.
  /// </summary>
  public bool isSuccess;
  /// <summary>
  /// Cursor position inside the form at the last mouse press, used as the drag anchor.
  /// </summary>
  private Point mousePoint;
  private AESEncrypt aes = new AESEncrypt();
  private IContainer components;
  private PictureBox pictureBox1;
  private TextBox textId;
  private Button btnLogin;
  private PictureBox pictureBox3;
  private PictureBox pictureBox4;
  private TextBox textPw;
  private MyButton btnClose;
  public LoginForm()
  {
   this.InitializeComponent();
   // Base address that Login appends its path to, with a fallback when the setting is absent.
   GlobalLoginVO.UrlStrs = AppSettings.SelectAppSettings("serverUrl") ?? "https://pos-api.example";
  }
  private void Form_MouseDown(object sender, MouseEventArgs e)
  {
   this.mousePoint = new Point(e.X, e.Y);
  }
  private void Form_MouseMove(object sender, MouseEventArgs e)
  {
   if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
   {
    // Shifts the form by the cursor's offset from the anchor: anchor (10,10) and cursor now at
    // (15,8) moves the form right 5 and up 2.
    base.Location = new Point(base.Left - (this.mousePoint.X - e.X), base.Top - (this.mousePoint.Y - e.Y));
    // The position is written to settings on every move event while the left button is held.
    AppSettings.AddUpdateAppSettings("loginLeft", base.Location.X.ToString());
    AppSettings.AddUpdateAppSettings("loginTop", base.Location.Y.ToString());
   }
  }
  private void LoginForm_Load(object sender, EventArgs e)
  {
   try
   {
    this.strId = AppSettings.SelectAppSettings("loginId");
    this.strPw = AppSettings.SelectAppSettings("loginPw");
    if (this.strId != null && this.textId != null)
    {
     this.textId.Text = this.strId;
     GlobalLoginVO.UserIds = this.strId;
    }
    // The password is restored only when an id was restored too, so an id-less password is never
    // decrypted.
    if (this.strPw != null && this.textPw != null && this.textId.Text != "")
    {
     this.textPw.Text = this.aes.AESDecrypt256(this.strPw);
    }
    // Auto-login needs both fields filled and no store sequence already set, so reopening this
    // form after a login does not log in again.
    if (!this.textId.Text.Equals("") && !this.textId.Text.Equals("아이디") && !this.textPw.Text.Equals(""))
    {
     if (GlobalLoginVO.StoreSeqs == null || GlobalLoginVO.StoreSeqs.Equals(""))
     {
      this.Login();
     }
    }
   }
   catch (Exception ex)
   {
    Console.WriteLine(ex.Message);
   }
  }
  private void textId_Leave(object sender, EventArgs e)
  {
   if (this.textId.Text.Length == 0)
   {
    // An empty id box shows the grey placeholder; textId_Enter clears it and btnLogin_Click treats
    // it as no id.
    this.textId.Text = "아이디";
    this.textId.ForeColor = SystemColors.GrayText;
   }
  }
  private void textId_Enter(object sender, EventArgs e)
  {
   if (this.textId.Text == "아이디")
   {
    this.textId.Text = "";
   }
  }
  private void btnLogin_Click(object sender, EventArgs e)
  {
   if (this.textId.Text == "" || this.textId.Text == "아이디")
   {
    MessageBox.Show("아이디를 입력하세요.", "오류");
    this.textId.Focus();
    return;
   }
   if (this.textPw.Text == "")
   {
    MessageBox.Show("비밀번호를 입력하세요.", "오류");
    this.textPw.Focus();
    return;
   }
   // Hidden to block repeat clicks while the request runs; Login's finally shows it again.
   this.btnLogin.Visible = false;
   if (this.Login())
   {
    Program.ac.MainForm = new MainForm();
    base.Close();
   }
  }
  private void textId_KeyPress(object sender, KeyPressEventArgs e)
  {
   // Typing turns the text back to normal colour once it is no longer the placeholder.
   if (this.textId.Text != "아이디")
   {
    this.textId.ForeColor = SystemColors.WindowText;
   }
   if (e.KeyChar == '\r')
   {
    this.textPw.Focus();
   }
  }
  private void textPw_KeyPress(object sender, KeyPressEventArgs e)
  {
   if (e.KeyChar == '\r')
   {
    this.btnLogin_Click(sender, e);
   }
  }
  public bool Login()
  {
   string responseText = null;
   try
   {
    // The id is escaped into the path; the password goes in the body, quoted and escaped by
    // JsonConvert.ToString.
    string url = GlobalLoginVO.UrlStrs + "/store/v1/" + Uri.EscapeDataString(this.textId.Text) + "/posLogin";
    byte[] bytes = Encoding.UTF8.GetBytes("{\"storePw\":" + JsonConvert.ToString(this.textPw.Text) + "}");
    // The OR adds TLS 1.2 and keeps any protocols already enabled.
    ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls12;
    HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(url);
    httpWebRequest.Method = "POST";
    httpWebRequest.ContentType = "application/json; charset=UTF-8";
    httpWebRequest.ContentLength = bytes.Length;
    httpWebRequest.Credentials = CredentialCache.DefaultCredentials;
    httpWebRequest.UserAgent = "Mozilla/4.0 (compatible; MSIE 7.0; Windows NT 5.1)";
    httpWebRequest.Referer = "http://www.google.com/";
    using (Stream requestStream = httpWebRequest.GetRequestStream())
    {
     requestStream.Write(bytes, 0, bytes.Length);
     requestStream.Close();
    }
    using (WebResponse response = httpWebRequest.GetResponse())
    {
     Stream responseStream = response.GetResponseStream();
     StreamReader streamReader = new StreamReader(responseStream, Encoding.GetEncoding("UTF-8"));
     responseText = streamReader.ReadToEnd();
     streamReader.Close();
     responseStream.Close();
     response.Close();
    }
   }
   catch (Exception ex)
   {
    try
    {
     if (!Directory.Exists(Application.StartupPath + "\\log\\"))
     {
      Directory.CreateDirectory(Application.StartupPath + "\\log\\");
     }
     File.AppendAllText(Application.StartupPath + "\\log\\" + DateTime.Now.ToString("yyyyMMdd") + ".txt", ex.Message, Encoding.UTF8);
    }
    catch (Exception ex2)
    {
     Console.WriteLine(ex2.Message);
    }
   }
   finally
   {
    this.btnLogin.Visible = true;
   }
   // Any request failure lands here with responseText still null, after being logged to a per-day file.
   if (responseText == null || responseText == "")
   {
    MessageBox.Show("결과가 없습니다.", "로그인 실패");
    this.textPw.Focus();
   }
   else
   {
    try
    {
     JObject jObject = JObject.Parse(responseText);
     // A reply without "result" throws here and is handled by the catch below.
     if (jObject["result"].ToString() == "success")
     {
      GlobalLoginVO.StoreSeqs = jObject["storeSeq"].ToString();
      GlobalLoginVO.StoreNames = jObject["storeName"].ToString();
      GlobalLoginVO.PointTypes = jObject["pointType"].ToString();
      // Only pointState may be absent. A reply without one of the other fields lands in the catch
      // below.
      GlobalLoginVO.PointStates = ((jObject["pointState"] == null) ? "" : jObject["pointState"].ToString());
      GlobalLoginVO.CyrorenFriendCounts = jObject["cyrorenFriendCount"].ToString();
      GlobalLoginVO.UserIds = this.textId.Text;
      GlobalLoginVO.KeyLists = jObject["posKeyList"].ToString();
      // Saved only after success, so the next Load can fill the fields and log in on its own.
      AppSettings.AddUpdateAppSettings("loginId", this.textId.Text);
      AppSettings.AddUpdateAppSettings("loginPw", this.aes.AESEncrypt256(this.textPw.Text));
      this.isSuccess = true;
     }
     else
     {
      MessageBox.Show("아이디/패스워드를 체크해주세요.", "로그인 실패");
      this.textPw.Focus();
      this.isSuccess = false;
     }
    }
    catch (Exception)
    {
     // A reply that is not JSON, or lacks a field read above, fails the login as no answer does.
     MessageBox.Show("결과가 없습니다.", "로그인 실패");
     this.textPw.Focus();
     this.isSuccess = false;
    }
   }
   return this.isSuccess;
  }
  private void btnClose_Click(object sender, EventArgs e)
  {
   // With no store logged in there is nothing to return to, so the whole process ends; otherwise
   // MainForm is assigned before this form closes.
   if (GlobalLoginVO.StoreSeqs == null || GlobalLoginVO.StoreSeqs.Equals(""))
   {
    Application.ExitThread();
    Environment.Exit(0);
    return;
   }
   Program.ac.MainForm = new MainForm();
   base.Close();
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
   ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(LoginForm));
   this.pictureBox1 = new PictureBox();
   this.textId = new TextBox();
   this.btnLogin = new Button();
   this.pictureBox3 = new PictureBox();
   this.pictureBox4 = new PictureBox();
   this.textPw = new TextBox();
   this.btnClose = new MyButton();
   ((ISupportInitialize)this.pictureBox1).BeginInit();
   ((ISupportInitialize)this.pictureBox3).BeginInit();
   ((ISupportInitialize)this.pictureBox4).BeginInit();
   base.SuspendLayout();
   this.pictureBox1.BackColor = Color.FromArgb(0, 0, 0, 0);
   this.pictureBox1.BackgroundImage = Handy.Properties.Resources.login_logo;
   this.pictureBox1.BackgroundImageLayout = ImageLayout.Zoom;
   this.pictureBox1.Location = new Point(78, 9);
   this.pictureBox1.Margin = new Padding(0);
   this.pictureBox1.Name = "pictureBox1";
   this.pictureBox1.Size = new Size(180, 110);
   this.pictureBox1.TabIndex = 0;
   this.pictureBox1.TabStop = false;
   this.textId.BackColor = Color.FromArgb(224, 224, 224);
   this.textId.BorderStyle = BorderStyle.None;
   this.textId.Font = new Font("맑은 고딕", 20.25f, FontStyle.Regular, GraphicsUnit.Point, 129);
   this.textId.ForeColor = SystemColors.GrayText;
   this.textId.Location = new Point(98, 163);
   this.textId.Name = "textId";
   this.textId.Size = new Size(172, 36);
   this.textId.TabIndex = 1;
   this.textId.Leave += this.textId_Leave;
   this.textId.KeyPress += this.textId_KeyPress;
   this.textId.Enter += this.textId_Enter;
   this.btnLogin.BackColor = Color.FromArgb(0, 0, 0, 0);
   this.btnLogin.BackgroundImage = Handy.Properties.Resources.login_btn;
   this.btnLogin.BackgroundImageLayout = ImageLayout.Zoom;
   this.btnLogin.Cursor = Cursors.Hand;
   this.btnLogin.FlatAppearance.BorderColor = Color.FromArgb(0, 0, 0, 0);
   this.btnLogin.FlatAppearance.BorderSize = 0;
   this.btnLogin.FlatAppearance.MouseDownBackColor = Color.FromArgb(0, 0, 0, 0);
   this.btnLogin.FlatAppearance.MouseOverBackColor = Color.FromArgb(0, 0, 0, 0);
   this.btnLogin.FlatStyle = FlatStyle.Flat;
   this.btnLogin.ForeColor = Color.FromArgb(0, 0, 0, 0);
   this.btnLogin.Location = new Point(121, 312);
   this.btnLogin.Margin = new Padding(0);
   this.btnLogin.Name = "btnLogin";
   this.btnLogin.Size = new Size(93, 73);
   this.btnLogin.TabIndex = 3;
   this.btnLogin.UseVisualStyleBackColor = false;
   this.btnLogin.Click += this.btnLogin_Click;
   this.pictureBox3.BackColor = Color.FromArgb(0, 0, 0, 0);
   this.pictureBox3.BackgroundImage = Handy.Properties.Resources.login_id;
   this.pictureBox3.BackgroundImageLayout = ImageLayout.Zoom;
   this.pictureBox3.Location = new Point(0, 158);
   this.pictureBox3.Name = "pictureBox3";
   this.pictureBox3.Size = new Size(334, 46);
   this.pictureBox3.TabIndex = 5;
   this.pictureBox3.TabStop = false;
   this.pictureBox4.BackColor = Color.FromArgb(0, 0, 0, 0);
   this.pictureBox4.BackgroundImage = Handy.Properties.Resources.login_pass;
   this.pictureBox4.BackgroundImageLayout = ImageLayout.Zoom;
   this.pictureBox4.Location = new Point(0, 221);
   this.pictureBox4.Name = "pictureBox4";
   this.pictureBox4.Size = new Size(334, 46);
   this.pictureBox4.TabIndex = 6;
   this.pictureBox4.TabStop = false;
   this.textPw.BackColor = Color.FromArgb(224, 224, 224);
   this.textPw.BorderStyle = BorderStyle.None;
   this.textPw.Font = new Font("맑은 고딕", 20.25f, FontStyle.Regular, GraphicsUnit.Point, 129);
   this.textPw.Location = new Point(98, 226);
   this.textPw.Name = "textPw";
   this.textPw.PasswordChar = '*';
   this.textPw.Size = new Size(172, 36);
   this.textPw.TabIndex = 2;
   this.textPw.UseSystemPasswordChar = true;
   this.textPw.KeyPress += this.textPw_KeyPress;
   this.btnClose.BackColor = Color.FromArgb(0, 0, 0, 0);
   this.btnClose.Cursor = Cursors.Hand;
   this.btnClose.FlatAppearance.BorderColor = Color.FromArgb(0, 0, 0, 0);
   this.btnClose.FlatAppearance.BorderSize = 0;
   this.btnClose.FlatAppearance.MouseDownBackColor = Color.FromArgb(0, 0, 0, 0);
   this.btnClose.FlatAppearance.MouseOverBackColor = Color.FromArgb(0, 0, 0, 0);
   this.btnClose.FlatStyle = FlatStyle.Flat;
   this.btnClose.ForeColor = Color.FromArgb(0, 0, 0, 0);
   this.btnClose.Image = Handy.Properties.Resources.mart_setup_1_close;
   this.btnClose.Location = new Point(292, 9);
   this.btnClose.Name = "btnClose";
   this.btnClose.Size = new Size(30, 30);
   this.btnClose.TabIndex = 7;
   this.btnClose.UseVisualStyleBackColor = false;
   this.btnClose.Click += this.btnClose_Click;
   base.AutoScaleMode = AutoScaleMode.None;
   this.BackColor = Color.FromArgb(114, 148, 169);
   this.BackgroundImage = Handy.Properties.Resources.login_main_back;
   this.BackgroundImageLayout = ImageLayout.Stretch;
   base.ClientSize = new Size(334, 400);
   base.Controls.Add(this.btnClose);
   base.Controls.Add(this.textPw);
   base.Controls.Add(this.btnLogin);
   base.Controls.Add(this.textId);
   base.Controls.Add(this.pictureBox1);
   base.Controls.Add(this.pictureBox3);
   base.Controls.Add(this.pictureBox4);
   this.ForeColor = Color.FromArgb(0, 0, 0, 0);
   base.FormBorderStyle = FormBorderStyle.None;
   base.Icon = (Icon)componentResourceManager.GetObject("$this.Icon");
   base.Name = "LoginForm";
   base.StartPosition = FormStartPosition.CenterScreen;
   this.Text = "Handy";
   base.Load += this.LoginForm_Load;
   base.MouseDown += this.Form_MouseDown;
   base.MouseMove += this.Form_MouseMove;
   ((ISupportInitialize)this.pictureBox1).EndInit();
   ((ISupportInitialize)this.pictureBox3).EndInit();
   ((ISupportInitialize)this.pictureBox4).EndInit();
   base.ResumeLayout(false);
   base.PerformLayout();
  }
 }
}
