// Stand-in for the store server, which can't be had here. It serves the one call the login window
// makes, POST /store/v1/<ID>/posLogin with {"storePw": password}, on http://localhost:<port>/, from
// the stores in stores.json beside it. Start it with: mono StoreServer.exe <port>
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json.Linq;
namespace Handy.Stubs
{
 public static class StoreServer
 {
  public static void Main(string[] args)
  {
   StoreServer.Start(int.Parse(args[0]));
   Thread.Sleep(Timeout.Infinite);
  }
  /// <summary>
  /// Listens on the port and answers each call on a background thread.
  /// </summary>
  public static void Start(int port)
  {
   JArray stores = JArray.Parse(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "stores.json")));
   HttpListener listener = new HttpListener();
   listener.Prefixes.Add("http://localhost:" + port + "/");
   listener.Start();
   new Thread(() =>
   {
    while (true)
    {
     HttpListenerContext context = listener.GetContext();
     try
     {
      StoreServer.Answer(context, stores);
     }
     catch (Exception ex)
     {
      context.Response.StatusCode = 400;
      Console.WriteLine(ex.Message);
     }
     context.Response.Close();
    }
   }) { IsBackground = true }.Start();
  }
  private static void Answer(HttpListenerContext context, JArray stores)
  {
   string[] path = context.Request.Url.AbsolutePath.Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
   if (context.Request.HttpMethod != "POST" || path.Length != 4 || path[0] != "store" || path[1] != "v1" || path[3] != "posLogin")
   {
    context.Response.StatusCode = 404;
    return;
   }
   string id = Uri.UnescapeDataString(path[2]);
   string password = (string)JObject.Parse(new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd())["storePw"];
   JObject store = stores.Children<JObject>().FirstOrDefault(s => (string)s["id"] == id && (string)s["password"] == password);
   JObject reply = new JObject { ["result"] = "fail" };
   if (store != null)
   {
    reply = (JObject)store.DeepClone();
    reply.Remove("id");
    reply.Remove("password");
    reply["result"] = "success";
   }
   byte[] bytes = Encoding.UTF8.GetBytes(reply.ToString());
   context.Response.ContentType = "application/json; charset=UTF-8";
   context.Response.OutputStream.Write(bytes, 0, bytes.Length);
  }
 }
}
