/*
 * Hashes a string's UTF-8 bytes with MD5 and returns 32 lowercase hex characters, two per byte;
 * WeChatServices uppercases the result for payment signing.
 */
using System.Linq;
using System.Text;

namespace Framework.Utils
{
    public static class MD5
    {
        /// <summary>
        /// 32位小写 MD5
        /// </summary>
        public static string GetMd5String(string str)
        {
            using (var md5 = System.Security.Cryptography.MD5.Create())
                return string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(str)).Select(b => b.ToString("x2")));
        }
    }
}
