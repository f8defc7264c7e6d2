using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Handy.Stubs;
using Xunit;
[assembly: CollectionBehavior(DisableTestParallelization = true)]
namespace Handy.Tests
{
 public class LoginFormTests
 {
  public LoginFormTests()
  {
   AppSettings.AddUpdateAppSettings("loginId", "");
   AppSettings.AddUpdateAppSettings("loginPw", "");
   GlobalLoginVO.StoreSeqs = null;
   Program.ac = new ApplicationContext();
  }
  internal static void Raise(Control control, string method, EventArgs e)
  {
   typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
  }
  /// <summary>
  /// Runs the action and returns the text of each message box it shows (Mono keeps it in the message
  /// box form's msgbox_text field), closing them.
  /// </summary>
  internal static List<string> Messages(Action action)
  {
   List<string> texts = new List<string>();
   Timer timer = new Timer { Interval = 100 };
   timer.Tick += (sender, e) =>
   {
    foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
    {
     FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
     if (text != null)
     {
      texts.Add((string)text.GetValue(form));
      form.Close();
     }
    }
   };
   timer.Start();
   action();
   timer.Stop();
   return texts;
  }
  internal static LoginForm Shown()
  {
   LoginForm form = new LoginForm();
   form.Show();
   return form;
  }
  /// <summary>
  /// Points the login window at a free localhost port, with the store server stand-in on it if serve.
  /// </summary>
  private static int PointAtServer(bool serve)
  {
   TcpListener free = new TcpListener(IPAddress.Loopback, 0);
   free.Start();
   int port = ((IPEndPoint)free.LocalEndpoint).Port;
   free.Stop();
   if (serve)
   {
    StoreServer.Start(port);
   }
   AppSettings.AddUpdateAppSettings("serverUrl", "http://localhost:" + port);
   return port;
  }
  private static List<string> LogIn(LoginForm form, string password)
  {
   form.Controls["textId"].Text = "demo";
   form.Controls["textPw"].Text = password;
   return Messages(((Button)form.Controls["btnLogin"]).PerformClick);
  }
  [Fact]
  public void StartOpensTheLoginWindowCentred()
  {
   Timer timer = new Timer { Interval = 500 };
   Form shown = null;
   timer.Tick += (sender, e) =>
   {
    timer.Stop();
    shown = Application.OpenForms.Cast<Form>().Single(form => form.Visible);
    Program.ac.ExitThread();
   };
   timer.Start();
   typeof(Program).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
   Assert.IsType<LoginForm>(shown);
   Rectangle screen = Screen.PrimaryScreen.WorkingArea;
   Assert.Equal(new Rectangle(screen.X + (screen.Width - 334) / 2, screen.Y + (screen.Height - 400) / 2, 334, 400), shown.Bounds);
  }
  [Fact]
  public void IdPlaceholderAndEnterKey()
  {
   LoginForm form = Shown();
   TextBox textId = (TextBox)form.Controls["textId"];
   Raise(textId, "OnLeave", EventArgs.Empty);
   Assert.Equal("아이디", textId.Text);
   Raise(textId, "OnEnter", EventArgs.Empty);
   Assert.Equal("", textId.Text);
   Raise(textId, "OnKeyPress", new KeyPressEventArgs('\r'));
   Assert.Same(form.Controls["textPw"], form.ActiveControl);
   form.Close();
  }
  [Fact]
  public void LoginChecksSendNoRequest()
  {
   LoginForm form = Shown();
   Button btnLogin = (Button)form.Controls["btnLogin"];
   Assert.Equal(new[] { "아이디를 입력하세요." }, Messages(btnLogin.PerformClick));
   form.Controls["textId"].Text = "아이디";
   Assert.Equal(new[] { "아이디를 입력하세요." }, Messages(btnLogin.PerformClick));
   form.Controls["textId"].Text = "store";
   Assert.Equal(new[] { "비밀번호를 입력하세요." }, Messages(btnLogin.PerformClick));
   Assert.Null(GlobalLoginVO.StoreSeqs);
   form.Close();
  }
  [Fact]
  public void DragMovesTheWindowAndSavesItsPlace()
  {
   LoginForm form = Shown();
   Point start = form.Location;
   Raise(form, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 10, 10, 0));
   Raise(form, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 15, 12, 0));
   Assert.Equal(new Point(start.X + 5, start.Y + 2), form.Location);
   Assert.Equal((start.X + 5).ToString(), AppSettings.SelectAppSettings("loginLeft"));
   Assert.Equal((start.Y + 2).ToString(), AppSettings.SelectAppSettings("loginTop"));
   form.Close();
  }
  [Fact]
  public void LoginFillsTheStoreSavesTheCredentialsAndOpensTheMainWindow()
  {
   PointAtServer(true);
   Assert.Empty(LogIn(Shown(), "demo1234"));
   Assert.Equal(new[] { "1", "데모마트", "1", "Y", "0", "demo", "[]" }, new[] { GlobalLoginVO.StoreSeqs, GlobalLoginVO.StoreNames, GlobalLoginVO.PointTypes, GlobalLoginVO.PointStates, GlobalLoginVO.CyrorenFriendCounts, GlobalLoginVO.UserIds, GlobalLoginVO.KeyLists });
   Assert.Equal("demo", AppSettings.SelectAppSettings("loginId"));
   string saved = AppSettings.SelectAppSettings("loginPw");
   Assert.NotEqual("demo1234", saved);
   Assert.Equal("demo1234", new AESEncrypt().AESDecrypt256(saved));
   Assert.True(Assert.IsType<MainForm>(Program.ac.MainForm).Visible);
  }
  [Fact]
  public void WrongPasswordSavesNothing()
  {
   PointAtServer(true);
   Assert.Equal(new[] { "아이디/패스워드를 체크해주세요." }, LogIn(Shown(), "wrong"));
   Assert.Equal(new[] { "", "" }, new[] { AppSettings.SelectAppSettings("loginId"), AppSettings.SelectAppSettings("loginPw") });
   Assert.Null(Program.ac.MainForm);
  }
  [Fact]
  public void NoAnswerIsLogged()
  {
   PointAtServer(false);
   string log = Path.Combine(Application.StartupPath, "log", DateTime.Now.ToString("yyyyMMdd") + ".txt");
   long before = File.Exists(log) ? new FileInfo(log).Length : 0;
   Assert.Equal(new[] { "결과가 없습니다." }, LogIn(Shown(), "demo1234"));
   Assert.True(new FileInfo(log).Length > before);
  }
  [Fact]
  public void AReplyThatIsNotJsonOrLacksAFieldFailsTheLogin()
  {
   foreach (string reply in new[] { "<html></html>", "{\"result\":\"success\"}" })
   {
    HttpListener listener = new HttpListener();
    listener.Prefixes.Add("http://localhost:" + PointAtServer(false) + "/");
    listener.Start();
    listener.BeginGetContext(result =>
    {
     HttpListenerResponse response = listener.EndGetContext(result).Response;
     byte[] bytes = Encoding.UTF8.GetBytes(reply);
     response.OutputStream.Write(bytes, 0, bytes.Length);
     response.Close();
    }, null);
    Assert.Equal(new[] { "결과가 없습니다." }, LogIn(Shown(), "demo1234"));
    Assert.Equal("", AppSettings.SelectAppSettings("loginId"));
    Assert.Null(Program.ac.MainForm);
    listener.Stop();
   }
  }
  [Fact]
  public void AutoLoginThenCloseOpensTheMainWindow()
  {
   PointAtServer(true);
   LogIn(Shown(), "demo1234");
   GlobalLoginVO.StoreSeqs = null;
   Program.ac = new ApplicationContext();
   LoginForm form = null;
   Assert.Empty(Messages(() => form = Shown()));
   Assert.Equal(new[] { "demo", "demo1234", "1" }, new[] { form.Controls["textId"].Text, form.Controls["textPw"].Text, GlobalLoginVO.StoreSeqs });
   Assert.Null(Program.ac.MainForm);
   ((Button)form.Controls["btnClose"]).PerformClick();
   Assert.IsType<MainForm>(Program.ac.MainForm);
  }
 }
}
