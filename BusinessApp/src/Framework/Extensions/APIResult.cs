/*
 * Generic response envelope: an ApiCode status, a message and a typed payload.
 */
namespace Framework.Extensions
{
    public class APIResult<T>
    {
        public ApiCode Code { get; set; }
        public string Message { get; set; }
        public T Data { get; set; }
    }
}
