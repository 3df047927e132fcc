/*
 * Keeps values as JSON strings in the private BusinessApp shared-preferences file, with every
 * value stored and read back through Newtonsoft.Json.
 */
using Android.Content;
using Framework.Extensions;
using Framework.Services;
using Newtonsoft.Json;

namespace Framework.Droid.Services
{
    public class StorageService : IStorageService
    {
        ISharedPreferences Preferences => Android.App.Application.Context.GetSharedPreferences("BusinessApp", FileCreationMode.Private);

        public T Get<T>(string key)
        {
            var json = Preferences.GetString(key, null);
            // A missing key gives default(T), e.g. 0 for int or null for a class.
            return json == null ? default(T) : JsonConvert.DeserializeObject<T>(json);
        }

        public void Save(string key, object value)
        {
            // Apply writes in the background and overwrites any value under the key.
            Preferences.Edit().PutString(key, value.ToJson()).Apply();
        }
    }
}
