/*
 * Envelope of integer code, message and payload; PhotoService reports 1 on success, otherwise 0.
 */
namespace Framework.Model
{
    public class FWResultModel<T>
    {
        public int Code { get; set; }
        public string Message { get; set; }
        public T Data { get; set; }
    }
}
