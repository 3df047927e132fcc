// Stand-in for the update API, which can't be had: answers POST {APIPath.BaseAPI}AppUpdate on
// 127.0.0.1. It checks the request's Sign by the app's rule and key (SignHelper, as it was when the
// server started) and answers APIResult<UpDateModel> with the model in the JSON file named on its
// command line; a wrong Sign gets Code 0 and no Data.
//   dotnet run --project stubs/UpdateApi -- PORT FILE
using System.Net;
using System.Text;
using BusinessApp.Model;
using BusinessApp.Utils;
using Framework.Extensions;
using Framework.Utils;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace UpdateApi
{
    public static class Server
    {
        public static void Main(string[] args)
        {
            Start(int.Parse(args[0]), args[1]);
            Console.WriteLine($"update API: --api http://127.0.0.1:{args[0]}/api/");
            Thread.Sleep(Timeout.Infinite);
        }

        public static HttpListener Start(int port, string file)
        {
            var key = SignHelper.Key;
            var listener = new HttpListener();
            listener.Prefixes.Add($"http://127.0.0.1:{port}/api/");
            listener.Start();
            Task.Run(async () =>
            {
                while (listener.IsListening)
                    Answer(await listener.GetContextAsync(), file, key);
            });
            return listener;
        }

        static void Answer(HttpListenerContext context, string file, string key)
        {
            var request = JObject.Parse(new StreamReader(context.Request.InputStream).ReadToEnd());
            var sign = MD5.GetMd5String($"{request["ApiName"]}{request["Ticket"]}{request["Version"]}{request["Token"]}{request["MerchantToken"]}{request["Platform"]}{request["Data"]?.ToString(Formatting.None)}{key}");
            var result = new APIResult<UpDateModel> { Code = ApiCode.Fail, Message = "签名错误" };
            if (context.Request.Url.AbsolutePath.EndsWith("/" + APIPath.UpDate) && (string)request["Sign"] == sign)
                result = new APIResult<UpDateModel> { Code = ApiCode.Success, Data = JsonConvert.DeserializeObject<UpDateModel>(File.ReadAllText(file)) };
            Console.WriteLine($"{context.Request.Url} {result.Code}");
            var body = Encoding.UTF8.GetBytes(result.ToJson());
            context.Response.ContentType = "application/json";
            context.Response.OutputStream.Write(body);
            context.Response.Close();
        }
    }
}
