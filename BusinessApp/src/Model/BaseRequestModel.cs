using System;
using BusinessApp.Config;
using Framework.Extensions;
using Framework.Utils;

namespace BusinessApp.Model
{
    /// <summary>
    /// 客户端请求 服务器基础模型
    /// </summary>
    public class BaseRequestModel<T>
    {
        public BaseRequestModel()
        {
            // Ticks count 100-nanosecond units, so one second adds 10,000,000.
            Ticket = DateTime.Now.Ticks;
            Version = DefaultConfig.CurrentVersion;
        }

        /// <summary>
        /// 调用的接口名称
        /// </summary>
        public string ApiName { get; set; }

        /// <summary>
        /// 商户 token
        /// </summary>
        public string MerchantToken { get; set; } = "YOUR_MERCHANT_TOKEN";

        public int Platform = 10;
        /// <summary>
        /// 登录验证 token 值  登录之后返回
        /// </summary>
        public string Token { get; set; }

        /// <summary>
        /// UTC时间戳
        /// </summary>
        public long Ticket { get; set; }

        /// <summary>
        /// app 版本号  测试阶段没有版本号
        /// </summary>
        public string Version { get; set; }

        /// <summary>
        /// 签名 规则 排序编码  Set type 表单方式提交 忽略大写参数提交
        /// </summary>
        public string Sign { get; set; }
        /// <summary>
        /// 参数
        /// </summary>
        public T Data { get; set; }
    }

    public static class SignHelper
    {
        public static string Key = "YOUR_SIGN_KEY";
        /// <summary>
        /// Fields are joined with no separator in this exact order, then Data as JSON, then Key.
        /// Any change to the order, a field or the JSON form changes the digest. A null Token
        /// interpolates as an empty segment.
        /// </summary>
        public static string MakeSign<T>(this BaseRequestModel<T> data)
        {
            return MD5.GetMd5String($"{data.ApiName}{data.Ticket}{data.Version}{data.Token}{data.MerchantToken}{data.Platform}{data.Data.ToJson()}{Key}");
        }
    }
}
