/*
 * Holds the API base address and endpoint names. ToServerPath appends a name to the base; because
 * BaseAPI is not const, reassigning it changes later calls.
 */
using System.Net.Http;
using BusinessApp.Config;
using BusinessApp.Model;
using Framework.Extensions;
using Framework.Services;
using Xamarin.Forms;

namespace BusinessApp.Utils
{
    public static class APIPath
    {
        public static string BaseAPI = "https://MerchantAppApi.merchant.example/api/";

        public const string UpDate = "AppUpdate";

        public static string ToServerPath(this string str)
        {
            return $"{BaseAPI}{str}";
        }
    }
}
