namespace BusinessApp.Config
{
    /// <summary>
    /// 微信 配置信息
    /// </summary>
    public class WeChatConfig
    {
        /// <summary>
        /// 微信应用AppId
        /// </summary>
        public const string AppId = "YOUR_WECHAT_APP_ID";

        /// <summary>
        /// 微信商户号 => buyer_id
        /// </summary>
        public const string Mch_id = "YOUR_WECHAT_MCH_ID";
        /// <summary>
        /// 支付秘钥 与之相关的 支付秘钥 Sub_key
        /// </summary>
        public const string Sub_key = "YOUR_WECHAT_PAY_KEY";

        /// <summary>
        /// APP 域名地址
        /// </summary>
        public const string WX_OAUTH_URL = "https://api.weixin.qq.com/sns/oauth2/";
        /// <summary>
        /// 获取用户个人信息（UnionID机制）
        /// </summary>
        public const string UserInfoUrl = "https://api.weixin.qq.com/sns/userinfo?";

        /// <summary>
        /// app 包名
        /// </summary>
        public const string packageName = "com.example.merchantapp";

        /// <summary>
        /// Like every member here this is const, so callers get the value compiled in; changing any
        /// of them needs a rebuild of every assembly that uses them.
        /// </summary>
        public const string UNIVERSAL_LINK = @"https://api.merchant.example/";
    }
}
