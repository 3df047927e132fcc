/*
 * Adds a Newtonsoft.Json serialize shortcut, and a string-to-int parse that gives 0 for null,
 * non-numeric or overflowing text, e.g. "12a" or "3000000000".
 */
using Newtonsoft.Json;

namespace Framework.Extensions
{
    public static class Extensions
    {
        public static string ToJson(this object obj)
        {
            return JsonConvert.SerializeObject(obj);
        }

        public static int ToInt(this string str)
        {
            return int.TryParse(str, out var i) ? i : 0;
        }
    }
}
