// Stand-in for the Alipay SDK, which can't be had: only the members that the app calls.
// The cashier answers resultStatus 6001 (cancelled) unless a test sets ResultStatus.
using System.Collections.Generic;
using Android.App;

namespace Com.Alipay.Sdk.App
{
    public class PayTask
    {
        /// <summary>Only a test sets it: "9000" pays; "6001", the default, is a cancelled payment.</summary>
        public static string ResultStatus = "6001";

        readonly Activity activity;

        public PayTask(Activity activity) { this.activity = activity; }

        public IDictionary<string, string> PayV2(string orderInfo, bool isShowPayLoading)
        {
            activity.Show("alipay: " + orderInfo);
            return new Dictionary<string, string> { ["resultStatus"] = ResultStatus, ["memo"] = "" };
        }
    }
}
