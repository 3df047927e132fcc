/*
 * Generic response envelope: a status code that defaults to 0, a message and a typed payload.
 */
namespace BusinessApp.Model
{
    public class BaseModel<T>
    {
        public int Code = 0;
        public string Message { get; set; }
        public T Data { get; set; }
    }
}
