using BusinessApp.Model;

namespace BusinessApp.Model
{
    public class TextOnlyModel
    {
        public string text { get; set; }
        public bool bText { get; set; }
    }

    /// <summary>
    /// Base for the content types below. bText is false unless set, so a share is not treated as
    /// text by default.
    /// </summary>
    public class ShareModel
    {
        /// <summary>
        /// 标题
        /// </summary>
        public string title { get; set; }
        /// <summary>
        /// 描述
        /// </summary>
        public string description { get; set; }
        /// <summary>
        /// 图片URL 或 图片文件地址
        /// </summary>
        public string img { get; set; }
        /// <summary>
        /// 是否文本分享
        /// </summary>
        public bool bText { get; set; }
    }

    /// <summary>
    /// Adds no members; the type alone marks an image share, with img holding either a URL or a
    /// file path.
    /// </summary>
    public class ImageContent : ShareModel
    {
    }

    public class LinkContent : ShareModel
    {
        public string webPageUrl { get; set; }
    }

    /// <summary>
    /// 音频分享实体封装
    /// </summary>
    public class MusicContent : ShareModel
    {
        /// <summary>
        /// 音频页面链接
        /// </summary>
        public string musicUrl { get; set; }
        /// <summary>
        /// 音频文件url
        /// </summary>
        public string musicDataUrl { get; set; }
    }

    /// <summary>
    /// 视频分享实体封装
    /// </summary>
    public class VideoContent : ShareModel
    {
        public string videoUrl { get; set; }
    }
}
