/*
 * Posts a request object as UTF-8 JSON and deserializes the JSON reply into TResult, through one
 * HttpClient shared by all instances. The call blocks until the reply arrives. Any failure,
 * whether a network error, a non-2xx status or a body that will not parse, is written to debug
 * output and gives null.
 */
using System;
using System.Diagnostics;
using System.Net.Http;
using System.Text;
using Framework.Extensions;
using Newtonsoft.Json;

namespace Framework.Services
{
    public class HttpHelper
    {
        static readonly HttpClient client = new HttpClient();

        /// <summary>
        /// POST json，失败返回 null
        /// </summary>
        public TResult Post<TRequest, TResult>(string url, TRequest data) where TResult : class
        {
            try
            {
                var content = new StringContent(data.ToJson(), Encoding.UTF8, "application/json");
                var response = client.PostAsync(url, content).Result.EnsureSuccessStatusCode();
                return JsonConvert.DeserializeObject<TResult>(response.Content.ReadAsStringAsync().Result);
            }
            catch (Exception e)
            {
                Debug.WriteLine(e);
                return null;
            }
        }
    }
}
