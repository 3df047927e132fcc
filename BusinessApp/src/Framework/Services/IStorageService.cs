/*
 * Key–value storage contract; the Android StorageService keeps values as JSON preferences.
 */
namespace Framework.Services
{
    /// <summary>
    /// 本地存储
    /// </summary>
    public interface IStorageService
    {
        T Get<T>(string key);

        void Save(string key, object value);
    }
}
