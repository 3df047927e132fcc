using System;
using BusinessApp.Model;

namespace BusinessApp.Services
{
    public interface IWeChatServices
    {
        /// <summary>
        /// 微信登录
        /// </summary>
        void Login(Action<BaseResultModel> action);

        /// <summary>
        /// 打开小程序
        /// </summary>
        /// <param name="mode"></param>
        /// <param name="action"></param>
        void OpenMiniProgram(OpenMiniProgramModel mode, Action<BaseResultModel> action);

        /// <summary>
        /// 分享小程序
        /// </summary>
        /// <param name="mode"></param>
        /// <param name="action"></param>
        void ShareTohMiniProgram(ShareToMiniProgramModel mode, Action<BaseResultModel> action);

        /// <summary>
        /// Takes a prepay id; the outcome arrives through the callback.
        /// </summary>
        void PayTwo(string prepayId, Action<BaseResultModel> action);


        void ShareToWeChatLinkContent(WXScene type, LinkContent content, Action<BaseResultModel> action);
        /// <summary>
        /// 是否安装微信
        /// </summary>
        /// <returns></returns>
        bool IsHaveWeChat();
    }

    /// <summary>
    /// 0 is success and negative values are errors, unlike ApiCode, where success is 1, so map
    /// these codes explicitly rather than casting.
    /// </summary>
    public enum WXErrCode
    {
        WXSuccess = 0,
        WXErrCodeCommon = -1,
        WXErrCodeUserCancel = -2,
        WXErrCodeSentFail = -3,
        WXErrCodeAuthDeny = -4,
        WXErrCodeUnsupport = -5
    }

    /// <summary>
    /// Session (0) is what an unset WXScene holds.
    /// </summary>
    public enum WXScene
    {
        /// <summary>
        /// 微信好友
        /// </summary>
        Session = 0,
        /// <summary>
        /// 微信朋友圈
        /// </summary>
        Timeline = 1,
        /// <summary>
        /// 微信收藏
        /// </summary>
        Favorite = 2,
    }
}
