/*
 * Defines the messages exchanged with the page's script bridge. An incoming message carries a
 * JSAPPCallType and, through JSDefaultModel, a typed payload; JSShareModel fixes that payload to
 * ShareDetailModel. JSCallBackBase carries the call type, a status code, a message and data back
 * to the page. The remaining classes describe payment requests and push device binding.
 */
using System;
using BusinessApp.Enum;

namespace BusinessApp.Model
{
    public class JSModel
    {
        /// <summary>
        /// 回调类型 
        /// </summary>
        public JSAPPCallType JSCallType;

    }

    public class JSDefaultModel<T> : JSModel
    {
        public T Data;
    }
    public class JSAliPushBindDeviceIdModel
    {
        /// <summary>
        /// 用户id {message:"",data:""}}
        /// </summary>
        public UserIdModel UserId { get; set; }
        /// <summary>
        /// 绑定特征
        /// </summary>
        public bool IsBind { get; set; }
    }
    public class UserIdModel
    {
        public string Message { get; set; }
        public string Data { get; set; }
        /// <summary>
        /// Stays false unless a sender sets it, so a missing value reads as failure.
        /// </summary>
        public bool IsSuccess = false;
    }

    public class JSPayModel
    {
        /// <summary>
        /// Kept as a plain int, so any value is accepted without enum checking.
        /// </summary>
        public int Type { get; set; }
        public string Data { get; set; }
    }

    public class JSShareModel : JSDefaultModel<ShareDetailModel>
    {
    }

    /// <summary>
    /// 分享实体
    /// </summary>
    public class ShareDetailModel
    {
        /// <summary>
        /// 标题
        /// </summary>
        public string title { get; set; }
        /// <summary>
        /// 描述
        /// </summary>
        public string description { get; set; }
        /// <summary>
        /// 图片URL
        /// </summary>
        public string img { get; set; }
        /// <summary>
        /// 分享URL
        /// </summary>
        public string webPageUrl { get; set; }

        /// <summary>
        /// 分享到朋友圈 || 微信好友
        /// </summary>
        public Services.WXScene type { get; set; }

    }

    public class JSCallBackBase<T>
    {
        /// <summary>
        /// 回调类型 
        /// </summary>
        public JSAPPCallType JSCallType { get; set; }

        /// <summary>
        /// 结果状态
        /// </summary>
        public int Code { get; set; }

        /// <summary>
        /// 错误信息
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// 业务数据
        /// </summary>
        public T Data { get; set; }

        /// <summary>
        /// Sets Code to 1, while Failed sets it to 0, the same codes the BaseResultModel factories
        /// default to; neither method touches Data.
        /// </summary>
        public void Success(string message = "SUCCESS")
        {
            Code = 1;
            Message = message;
        }
        public void Failed(string message = "Failed")
        {
            Code = 0;
            Message = message;
        }
    }


}
