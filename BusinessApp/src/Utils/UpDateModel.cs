namespace BusinessApp.Utils
{
    /// <summary>
    /// IsUpdate defaults to false, so a response without it gives only the soft prompt, not a
    /// forced update.
    /// </summary>
    public class UpDateModel
    {
        /// <summary>
        /// 是否强制更新  true :强制 ，false：弱提示
        /// </summary>
        public bool IsUpdate { get; set; } = false;

        /// <summary>
        /// 苹果 软件 版本
        /// </summary>
        public string IosNo { get; set; }

        /// <summary>
        /// 苹果版本地址
        /// </summary>
        public string IosUrl { get; set; }

        /// <summary>
        /// 安卓版本
        /// </summary>
        public string AndroidNo { get; set; }

        /// <summary>
        /// 安卓版本 地址
        /// </summary>
        public string AndroidUrl { get; set; }
    }
}
