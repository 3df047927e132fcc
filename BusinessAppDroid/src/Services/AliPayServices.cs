/*
 * Android Alipay payment, registered with DependencyService by the assembly attribute. Pay runs
 * PayV2 with the signed order string on a worker thread, and only resultStatus 9000 counts as
 * success; every other status is reported as failure. The callback runs on that worker thread, not
 * the UI thread.
 */
using System;
using System.Threading.Tasks;
using BusinessApp.Model;
using BusinessApp.Services;
using Com.Alipay.Sdk.App;
using Xamarin.Essentials;
using Xamarin.Forms;

[assembly: Dependency(typeof(BusinessApp.Droid.AliPayServices))]
namespace BusinessApp.Droid
{
    public class AliPayServices : IAliPayServices
    {
        public void Pay(string sign, Action<BaseResultModel> action)
        {
            var activity = Platform.CurrentActivity;
            // 支付宝 支付须在子线程调用，resultStatus 9000 为支付成功
            Task.Run(() =>
            {
                var result = new PayTask(activity).PayV2(sign, true);
                action(result["resultStatus"] == "9000" ? BaseResultModel.Success("支付成功") : BaseResultModel.Failed());
            });
        }
    }
}
