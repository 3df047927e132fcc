namespace Framework.Services
{
    /// <summary>
    /// 屏幕尺寸
    /// </summary>
    public interface IDisplayService
    {
        double ScreenWidthInches();

        double ScreenHeightInches();

        /// <summary>
        /// 英寸 转 界面宽度
        /// </summary>
        double WidthRequestInInches(double inches);

        /// <summary>
        /// 英寸 转 界面高度
        /// </summary>
        double HeightRequestInInches(double inches);
    }
}
