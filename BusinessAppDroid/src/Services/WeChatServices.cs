/*
 * Drives the WeChat Open SDK for login, link sharing, mini-program sharing and launch, and
 * payment. Each operation builds a request and hands it to Send, which keeps the caller's action
 * in the static callback and sends the request to the WeChat app. The answer comes back later,
 * when WeChat opens the entry activities, as OnResp, which takes the callback, clears it and
 * reports success or failure; a failed send is answered at once the same way. Only one request can
 * be pending: a new one replaces the older callback, which is then never called.
 */
using System;
using BusinessApp.Config;
using BusinessApp.Model;
using BusinessApp.Services;
using Com.Tencent.MM.Opensdk.Modelbase;
using Com.Tencent.MM.Opensdk.Modelbiz;
using Com.Tencent.MM.Opensdk.Modelmsg;
using Com.Tencent.MM.Opensdk.Modelpay;
using Com.Tencent.MM.Opensdk.Openapi;
using Framework.Utils;
using Xamarin.Forms;

[assembly: Dependency(typeof(BusinessApp.Droid.WeChatServices))]
namespace BusinessApp.Droid
{
    public class WeChatServices : IWeChatServices
    {
        /// <summary>
        /// 等待微信回调的请求
        /// </summary>
        static Action<BaseResultModel> callback;

        /// <summary>
        /// Creates and registers a new API object on every call with the configured app ID; the
        /// true argument turns on the SDK's signature check.
        /// </summary>
        static IWXAPI Api()
        {
            var api = WXAPIFactory.CreateWXAPI(Android.App.Application.Context, WeChatConfig.AppId, true);
            api.RegisterApp(WeChatConfig.AppId);
            return api;
        }

        public bool IsHaveWeChat() => Api().IsWXAppInstalled;

        public void Login(Action<BaseResultModel> action)
        {
            // WeChat returns State unchanged in its response; OnResp does not check it.
            Send(new SendAuth.Req { Scope = "snsapi_userinfo", State = "BusinessApp" }, action);
        }

        public void ShareToWeChatLinkContent(WXScene type, LinkContent content, Action<BaseResultModel> action)
        {
            var message = new WXMediaMessage(new WXWebpageObject { WebpageUrl = content.webPageUrl }) { Title = content.title, Description = content.description };
            Send(new SendMessageToWX.Req { Message = message, Scene = (int)type }, action);
        }

        public void ShareTohMiniProgram(ShareToMiniProgramModel mode, Action<BaseResultModel> action)
        {
            var program = new WXMiniProgramObject { WebpageUrl = mode.WebPageUrl, UserName = mode.UserName, Path = mode.Path, MiniprogramType = (int)mode.Type, WithShareTicket = mode.WithShareTicket };
            // 小程序只能分享给好友
            Send(new SendMessageToWX.Req { Message = new WXMediaMessage(program) { Title = mode.Title, Description = mode.Description }, Scene = (int)WXScene.Session }, action);
        }

        public void OpenMiniProgram(OpenMiniProgramModel mode, Action<BaseResultModel> action)
        {
            Send(new WXLaunchMiniProgram.Req { UserName = mode.UserName, Path = mode.Path, MiniprogramType = (int)mode.Type }, action);
        }

        public void PayTwo(string prepayId, Action<BaseResultModel> action)
        {
            // PartnerId is the merchant ID; the nonce is a GUID as 32 hex characters without
            // hyphens, and the timestamp is Unix seconds as text.
            var req = new PayReq
            {
                AppId = WeChatConfig.AppId,
                PartnerId = WeChatConfig.Mch_id,
                PrepayId = prepayId,
                PackageValue = "Sign=WXPay",
                NonceStr = Guid.NewGuid().ToString("N"),
                TimeStamp = DateTimeOffset.UtcNow.ToUnixTimeSeconds().ToString()
            };
            // 签名：参数按字典序拼接，加支付秘钥，MD5 大写
            req.Sign = MD5.GetMd5String($"appid={req.AppId}&noncestr={req.NonceStr}&package={req.PackageValue}&partnerid={req.PartnerId}&prepayid={req.PrepayId}&timestamp={req.TimeStamp}&key={WeChatConfig.Sub_key}").ToUpper();
            Send(req, action);
        }

        static void Send(BaseReq req, Action<BaseResultModel> action)
        {
            callback = action;
            // A false result means WeChat never got the request, so the pending callback is failed
            // straight away with the sent-fail code.
            if (!Api().SendReq(req))
                OnResp(new BaseResp { ErrCode = (int)WXErrCode.WXErrCodeSentFail });
        }

        /// <summary>
        /// 微信回调（WXEntryActivity、WXPayEntryActivity）
        /// </summary>
        public static void OnResp(BaseResp resp)
        {
            var action = callback;
            // Clearing before invoking means a late or repeated response cannot call the same
            // action twice.
            callback = null;
            // On success, a login response carries its auth code as data and any other success
            // gives "SUCCESS"; failures carry ErrStr or the fixed fallback message.
            if (resp.ErrCode == (int)WXErrCode.WXSuccess)
                action?.Invoke(BaseResultModel.Success(data: (resp as SendAuth.Resp)?.Code ?? "SUCCESS"));
            else
                action?.Invoke(BaseResultModel.Failed(resp.ErrStr ?? "失败"));
        }
    }
}
