using Device;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

// The app's state is static: one test at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace BusinessApp.Tests
{
    static class Helpers
    {
        const string Answer = "script: APPCallBack(";

        /// <summary>A new phone starts the app as its launcher does; the update API is a closed port unless given.</summary>
        public static Phone StartApp(string api = "http://127.0.0.1:9/api/")
        {
            var phone = new Phone(api);
            phone.Start();
            phone.Until(() => false, 0);
            return phone;
        }

        public static bool WaitFor(this Phone phone, string text, int timeoutMs = 5000) =>
            phone.Until(() => phone.Shown.Any(s => s.Contains(text)), timeoutMs);

        /// <summary>The page calls APPCall(json) through its bridge; the app's answer, or null.</summary>
        public static JObject Call(this Phone phone, string json, int timeoutMs = 5000)
        {
            var seen = phone.Shown.Count;
            phone.Type("go jsbridge://APPCall/" + Uri.EscapeDataString(json));
            phone.Until(() => phone.Shown.Skip(seen).Any(s => s.StartsWith(Answer)), timeoutMs);
            var line = phone.Shown.Skip(seen).FirstOrDefault(s => s.StartsWith(Answer));
            return line == null ? null : JObject.Parse(JsonConvert.DeserializeObject<string>(line.Substring(Answer.Length).TrimEnd(')')));
        }

    }
}
