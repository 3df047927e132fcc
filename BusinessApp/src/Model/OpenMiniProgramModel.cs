using System;
namespace BusinessApp.Model
{
    /// <summary>
    /// 小程序 类型
    /// </summary>
    public enum WXMiniType
    {
        /// <summary>
        /// 正式版
        /// </summary>
        Release = 0,
        /// <summary>
        /// 开发版
        /// </summary>
        Test = 1,
        /// <summary>
        /// 体验版
        /// </summary>
        Preview = 2,
    }

    /// <summary>
    /// Path starts as an empty string rather than null, so it can be passed on without a null
    /// check. Type defaults to Release (0) when unset.
    /// </summary>
    public class OpenMiniProgramModel
    {
        /// <summary>
        /// 小程序 原始id
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// 传递的参数
        /// </summary>
        public string Path { get; set; } = "";

        /// <summary>
        /// 小程序类型 正式版 开发版 体验版
        /// </summary>
        public WXMiniType Type { get; set; }
    }

    /// <summary>
    /// 分享小程序
    /// </summary>
    public class ShareToMiniProgramModel : OpenMiniProgramModel
    {
        /// <summary>
        /// 低版本网页地址
        /// </summary>
        public string WebPageUrl { get; set; }
        /// <summary>
        /// 小程序预览图
        /// </summary>
        public string ImageUrl { get; set; }
        /// <summary>
        /// 是否需要分享来源信息
        /// </summary>
        public bool WithShareTicket { get; set; }
        /// <summary>
        /// 标题
        /// </summary>
        public string Title { get; set; }
        /// <summary>
        /// 描述
        /// </summary>
        public string Description { get; set; }
    }
}
