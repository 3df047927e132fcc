/*
 * Loading-indicator contract; the Android ProgressHUD shows one dialog and ignores progress.
 */
namespace Framework.Services
{
    /// <summary>
    /// 加载提示框
    /// </summary>
    public interface IProgressHUD
    {
        void show(string status, float progress);

        void dismiss();
    }
}
