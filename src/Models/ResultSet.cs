/*
 * Generic outcome object carrying a success flag, a message and data, plus extra fields such as a
 * status code, URL and action. The constructor chosen decides IsSuccess, and a caller can still
 * change every property afterwards.
 */
namespace ObtaNo.Models
{
    /// <summary>
    /// 自定义返回值类
    /// </summary>
    public class ResultSet
    {
        /// <summary>
        /// 构建一个正确的结果
        /// </summary>
        public ResultSet()
        {
            IsSuccess = true;
        }

        /// <summary>
        /// 构建一个错误的结果
        /// </summary>
        /// <param name="message"></param>
        public ResultSet(string message)
        {
            // Overload resolution sends a single string argument here rather than to the object
            // constructor, so returning a string as Data needs a cast to object.
            Message = message;
            IsSuccess = false;
        }

        public ResultSet(bool isSuccess,string message, params object[] messageArgs)
        {
            Message = message;
            // Data receives the same message string as Message.
            Data = message;
            IsSuccess = isSuccess;
        }

        /// <summary>
        /// 构建一个错误的结果
        /// </summary>
        /// <param name="message"></param>
        /// <param name="messageArgs"></param>
        public ResultSet(string message, params object[] messageArgs)
        {
            Message = message;
            IsSuccess = false;
        }

        /// <summary>
        /// 构建一个正确的结果
        /// </summary>
        /// <param name="data"></param>
        public ResultSet(object data)
        {
            Data = data;
            IsSuccess = true;
        }

        /// <summary>
        /// 描述是否成功
        /// </summary>
        public bool IsSuccess { get; set; }

        /// <summary>
        /// 描述结果或者错误信息
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// 返回数据
        /// </summary>
        public object Data { get; set; }

        /// <summary>
        /// No constructor sets CheckedKey, Code, Url or Action, so Code stays 0 unless assigned.
        /// </summary>
        public object CheckedKey { get; set; }

        /// <summary>
        /// 状态码,2xx:成功
        /// </summary>
        public int Code { get; set; }

        /// <summary>
        /// 跳转地址
        /// </summary>
        public string Url { get; set; }

        /// <summary>
        /// 执行动作
        /// </summary>
        public string Action { get; set; }
    }
}
