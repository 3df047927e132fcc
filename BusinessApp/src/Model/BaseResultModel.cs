/*
 * Result envelope with a string payload that platform services pass to their callbacks; Success
 * defaults the code to 1 and Failed defaults it to 0.
 */
namespace BusinessApp.Model
{
    public class BaseResultModel : BaseModel<string>
    {
        /// <summary>
        /// 成功响应消息
        /// </summary>
        /// <param name="data"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public static BaseResultModel Success(string msg = "成功", string data = "SUCCESS", int code = 1)
        {
            var model = new BaseResultModel();
            model.Code = code;
            model.Message = msg;
            model.Data = data;
            return model;
        }

        /// <summary>
        /// Built the same way as Success, and callers may override all three values, so Code alone
        /// tells the outcome.
        /// </summary>
        public static BaseResultModel Failed(string msg = "失败", string data = "Failed", int code = 0)
        {
            var model = new BaseResultModel();
            model.Code = code;
            model.Message = msg;
            model.Data = data;
            return model;
        }
    }
}
