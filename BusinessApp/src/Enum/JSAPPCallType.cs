namespace BusinessApp.Enum
{
    /// <summary>
    /// js 交互回调类型
    /// </summary>
    public enum JSAPPCallType
    {
        /// <summary>
        /// 检测是否安装微信
        /// </summary>
        IsInstallWechat = 0,
        /// <summary>
        /// 微信登录
        /// </summary>
        WeChatLogin = 1,
        /// <summary>
        /// 微信好友分享
        /// </summary>
        WeChatShare = 2,
        /// <summary>
        /// 微信小程序分享
        /// </summary>
        WeChatMiniProgramShare = 3,
        /// <summary>
        /// 支付回调
        /// </summary>
        Pay = 4,
        /// <summary>
        /// 保存照片
        /// </summary>
        SavePhoto = 5,
        /// <summary>
        /// 清除缓存
        /// </summary>
        ClearCache = 6,
        /// <summary>
        /// 拨打电话
        /// </summary>
        CallPhone = 7,
        /// <summary>
        /// 服务端 主动推送设备id
        /// </summary>
        PushDeviceId = 1000
    }
}
