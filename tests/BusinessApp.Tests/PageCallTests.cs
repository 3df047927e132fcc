using System.Net;
using Com.Alipay.Sdk.App;
using Com.Tencent.MM.Opensdk.Openapi;
using Xunit;

namespace BusinessApp.Tests
{
    public class PageCallTests
    {
        [Fact]
        public void IsInstallWechat_AnswersTrue()
        {
            var answer = Helpers.StartApp().Call("{\"JSCallType\":0}");

            Assert.Equal(0, (int)answer["JSCallType"]);
            Assert.True((bool)answer["Data"]);
        }

        [Fact]
        public void WeChatLogin_SendsTheAuthCodeBack_AndDismissesTheHud()
        {
            var phone = Helpers.StartApp();
            var answer = phone.Call("{\"JSCallType\":1}");

            // The WeChat stub makes the code from a Guid in "N" form, 32 lowercase hex digits; the
            // HUD must show before the WeChat request and be dismissed after it.
            Assert.Matches("^[0-9a-f]{32}$", (string)answer["Data"]);
            Assert.Equal(new[] { "progress dialog: shown ", "wechat: SendAuth", "progress dialog: dismissed" },
                phone.Shown.Where(s => s.StartsWith("progress") || s.StartsWith("wechat")));
        }

        [Fact]
        public void WeChatShare_AnswersTheResult()
        {
            var answer = Helpers.StartApp().Call("{\"JSCallType\":2,\"Data\":{\"title\":\"T\",\"webPageUrl\":\"/#/Goods?id=5\",\"type\":1}}");

            Assert.Equal(2, (int)answer["JSCallType"]);
            Assert.Equal(1, (int)answer["Code"]);
        }

        [Fact]
        public void WeChatPay_IsUnpaidByDefault_AndPaidWhereTheTestSetsIt()
        {
            var phone = Helpers.StartApp();
            // PayErrCode starts at -2, so this first payment comes back cancelled.
            Assert.Equal("支付失败", (string)phone.Call("{\"JSCallType\":4,\"Data\":{\"Type\":11,\"Data\":\"wx201\"}}")["Message"]);
            // The static is restored in finally, so a failing assertion doesn't leave later tests
            // paying.
            try
            {
                WXAPIStandIn.PayErrCode = 0;
                Assert.Equal("支付成功", (string)phone.Call("{\"JSCallType\":4,\"Data\":{\"Type\":11,\"Data\":\"wx201\"}}")["Message"]);
            }
            finally { WXAPIStandIn.PayErrCode = -2; }
        }

        [Fact]
        public void AliPay_IsUnpaidByDefault_AndPaidWhereTheTestSetsIt()
        {
            var phone = Helpers.StartApp();
            Assert.Equal("支付失败", (string)phone.Call("{\"JSCallType\":4,\"Data\":{\"Type\":20,\"Data\":\"order=1\"}}")["Message"]);
            try
            {
                PayTask.ResultStatus = "9000";
                Assert.Equal("支付成功", (string)phone.Call("{\"JSCallType\":4,\"Data\":{\"Type\":20,\"Data\":\"order=1\"}}")["Message"]);
            }
            finally { PayTask.ResultStatus = "6001"; }
        }

        [Fact]
        public void SavePhoto_FailsWithoutThePermission_AndLandsInPicturesWithIt()
        {
            using var server = new HttpListener();
            server.Prefixes.Add("http://127.0.0.1:5923/");
            server.Start();
            // Answers a single request with the bytes 1, 2, 3, which the saved file must then
            // hold.
            server.BeginGetContext(r => { var c = server.EndGetContext(r); c.Response.OutputStream.Write(new byte[] { 1, 2, 3 }); c.Response.Close(); }, null);
            var phone = Helpers.StartApp();
            var call = "{\"JSCallType\":5,\"Data\":\"http://127.0.0.1:5923/a.png\"}";

            // The phone grants nothing until allow is typed, so this first save is refused.
            Assert.Equal("没有存储权限", (string)phone.Call(call)["Message"]);

            // Answers the storage permission request that the app made at start, adding it to the
            // phone's granted set.
            phone.Type("allow");
            var answer = phone.Call(call);
            Assert.Equal(1, (int)answer["Code"]);
            // The file's parent folder must be Pictures, under the temporary external storage that
            // the phone set up.
            Assert.Equal("Pictures", Path.GetFileName(Path.GetDirectoryName((string)answer["Data"])));
            Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes((string)answer["Data"]));
        }

        [Fact]
        public void CallPhone_OpensTheDialer()
        {
            var phone = Helpers.StartApp();
            // Type, not Call: only the intent the phone prints is checked, not an answer.
            phone.Type("go jsbridge://APPCall/" + Uri.EscapeDataString("{\"JSCallType\":7,\"Data\":\"10086\"}"));

            // No activity of the app matches the DIAL intent, so the phone prints its action and
            // data.
            Assert.Contains("intent: android.intent.action.DIAL tel:10086", phone.Shown);
        }

        [Fact]
        public void UnknownTypeAndBrokenJson_GetNoAnswer()
        {
            var phone = Helpers.StartApp();

            // A 500 ms wait keeps these quick; null means no APPCallBack line appeared in that
            // time.
            Assert.Null(phone.Call("{\"JSCallType\":9}", 500));
            Assert.Null(phone.Call("{\"JSCallType\":", 500));
        }
    }
}
