/*
 * Builds the Forms application with MainPage as its root and, on start, fires an update check
 * without awaiting it.
 */
using BusinessApp.Utils;
using Xamarin.Forms;

namespace BusinessApp
{
    public partial class App : Application
    {
        public App()
        {
            InitializeComponent();

            MainPage = new MainPage();
        }

        protected override void OnStart()
        {
            // 检查更新
            _ = APPUpDate.CheckUpDateAsync();
        }
    }
}
