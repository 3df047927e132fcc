// Stand-in for the WeChat open SDK, which can't be had: only the members that the app calls.
// WeChat is installed on the phone: it approves an auth request with a new code and sends shares,
// and a payment comes back cancelled unless a test sets PayErrCode. It answers the way WeChat does,
// by starting the app's {package}.wxapi.WXEntryActivity (WXPayEntryActivity for a payment).
using System;
using Android.Content;
using Com.Tencent.MM.Opensdk.Modelbase;
using Com.Tencent.MM.Opensdk.Modelmsg;
using Com.Tencent.MM.Opensdk.Modelpay;

namespace Com.Tencent.MM.Opensdk.Modelbase
{
    public abstract class BaseReq { }

    public class BaseResp
    {
        public int ErrCode { get; set; }
        public string ErrStr { get; set; }
    }
}

namespace Com.Tencent.MM.Opensdk.Modelmsg
{
    public class SendAuth
    {
        public class Req : BaseReq
        {
            public string Scope { get; set; }
            public string State { get; set; }
        }

        public class Resp : BaseResp
        {
            public string Code { get; set; }
        }
    }

    public class SendMessageToWX
    {
        public class Req : BaseReq
        {
            public WXMediaMessage Message { get; set; }
            public int Scene { get; set; }
        }
    }

    public class WXMediaMessage
    {
        public WXMediaMessage(IMediaObject mediaObject) { MediaObject = mediaObject; }

        public IMediaObject MediaObject { get; }
        public string Title { get; set; }
        public string Description { get; set; }

        public interface IMediaObject { }
    }

    public class WXWebpageObject : WXMediaMessage.IMediaObject
    {
        public string WebpageUrl { get; set; }
    }

    public class WXMiniProgramObject : WXMediaMessage.IMediaObject
    {
        public string WebpageUrl { get; set; }
        public string UserName { get; set; }
        public string Path { get; set; }
        public int MiniprogramType { get; set; }
        public bool WithShareTicket { get; set; }
    }
}

namespace Com.Tencent.MM.Opensdk.Modelbiz
{
    public class WXLaunchMiniProgram
    {
        public class Req : BaseReq
        {
            public string UserName { get; set; }
            public string Path { get; set; }
            public int MiniprogramType { get; set; }
        }
    }
}

namespace Com.Tencent.MM.Opensdk.Modelpay
{
    public class PayReq : BaseReq
    {
        public string AppId { get; set; }
        public string PartnerId { get; set; }
        public string PrepayId { get; set; }
        public string PackageValue { get; set; }
        public string NonceStr { get; set; }
        public string TimeStamp { get; set; }
        public string Sign { get; set; }
    }

    public class PayResp : BaseResp { }
}

namespace Com.Tencent.MM.Opensdk.Openapi
{
    public interface IWXAPIEventHandler
    {
        void OnReq(BaseReq req);
        void OnResp(BaseResp resp);
    }

    public interface IWXAPI
    {
        bool IsWXAppInstalled { get; }
        bool RegisterApp(string appId);
        bool SendReq(BaseReq req);
        bool HandleIntent(Intent intent, IWXAPIEventHandler handler);
    }

    public static class WXAPIFactory
    {
        /// <summary>
        /// The app id and the signature check are ignored in this stub.
        /// </summary>
        public static IWXAPI CreateWXAPI(Context context, string appId, bool checkSignature) => new WXAPIStandIn { context = context };
    }

    /// <summary>WeChat on the phone.</summary>
    public class WXAPIStandIn : IWXAPI
    {
        /// <summary>Only a test sets it: 0 pays; -2, the default, is a cancelled payment.</summary>
        public static int PayErrCode = -2;

        internal Context context;

        /// <summary>
        /// True here whatever is installed, where the SDK checks the phone for WeChat.
        /// </summary>
        public bool IsWXAppInstalled => true;

        public bool RegisterApp(string appId) => true;

        public bool SendReq(BaseReq req)
        {
            context.Show("wechat: " + (req.GetType().DeclaringType ?? req.GetType()).Name);
            // Answers at once with no user step: an auth gets a fresh 32-digit code, a payment
            // gets PayErrCode, and anything else gets an empty response.
            BaseResp resp = req is SendAuth.Req ? new SendAuth.Resp { Code = Guid.NewGuid().ToString("N") }
                : req is PayReq ? new PayResp { ErrCode = PayErrCode }
                : new BaseResp();
            var entry = context.PackageName + (req is PayReq ? ".wxapi.WXPayEntryActivity" : ".wxapi.WXEntryActivity");
            context.StartActivity(new Intent { Extra = resp }.SetClassName(context.PackageName, entry));
            return true;
        }

        public bool HandleIntent(Intent intent, IWXAPIEventHandler handler)
        {
            // Reads the response from the intent's Extra, which only this stub's intents carry.
            if (!(intent.Extra is BaseResp resp)) return false;
            handler.OnResp(resp);
            return true;
        }
    }
}
