namespace BusinessApp.Services
{
    /// <summary>
    /// Members map to 0, 1 and 2; keep these numbers when adding members.
    /// </summary>
    public enum ContentType
    {
        /// <summary>
        /// 网页
        /// </summary>
        ContentURL = 0,
        /// <summary>
        /// 音频
        /// </summary>
        Music = 1,
        /// <summary>
        /// 视频
        /// </summary>
        Vidio = 2
    }
}
