namespace Framework.Services
{
    /// <summary>
    /// 设备信息
    /// </summary>
    public interface IDeviceInfoServices
    {
        DeviceInfoModel DeviceInfo();

        /// <summary>
        /// 打开网址
        /// </summary>
        void OpenUrl(string url);
    }

    public class DeviceInfoModel
    {
        /// <summary>
        /// app 版本号
        /// </summary>
        public string Version { get; set; }
    }
}
