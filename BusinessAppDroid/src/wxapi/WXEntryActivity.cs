/*
 * Activities WeChat opens with its results: each hands its intent to the SDK, which calls OnResp,
 * forwarded to WeChatServices.OnResp, and then finishes. The Name attributes give the classes the
 * names the WeChat SDK starts, the package's .wxapi.WXEntryActivity and .wxapi.WXPayEntryActivity,
 * and Exported lets WeChat launch them. The pay activity inherits all of its handling.
 */
using Android.App;
using Android.OS;
using BusinessApp.Config;
using Com.Tencent.MM.Opensdk.Modelbase;
using Com.Tencent.MM.Opensdk.Openapi;

namespace BusinessApp.Droid.wxapi
{
    /// <summary>
    /// 微信回调页面（登录、分享、小程序）
    /// </summary>
    [Activity(Name = WeChatConfig.packageName + ".wxapi.WXEntryActivity", Exported = true, NoHistory = true)]
    public class WXEntryActivity : Activity, IWXAPIEventHandler
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            WXAPIFactory.CreateWXAPI(this, WeChatConfig.AppId, false).HandleIntent(Intent, this);
            Finish();
        }

        /// <summary>
        /// Requests that WeChat sends toward the app are ignored.
        /// </summary>
        public void OnReq(BaseReq req)
        {
        }

        public void OnResp(BaseResp resp)
        {
            WeChatServices.OnResp(resp);
        }
    }

    /// <summary>
    /// 微信支付回调页面
    /// </summary>
    [Activity(Name = WeChatConfig.packageName + ".wxapi.WXPayEntryActivity", Exported = true, NoHistory = true)]
    public class WXPayEntryActivity : WXEntryActivity
    {
    }
}
