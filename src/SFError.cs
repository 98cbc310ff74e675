/*
 * Pair of error code and message; the constructor takes the message first and the code second, the
 * reverse of the property order.
 */
using JSON.GTA.API.Contract;

namespace JSON.GTA.Logistics.SFHaiWai
{
    /// <summary>
    /// SF错误返回对象类
    /// </summary>
    public class SFError
    {
        public SFError(string errorMessage, string errorCode)
        {
            this.ErrorCode = errorCode;
            this.ErrorMessage = errorMessage;
        }

        /// <summary>
        /// 返回错误编码
        /// </summary>
        public string ErrorCode { get; set; }

        /// <summary>
        /// 返回错误信息
        /// </summary>
        public string ErrorMessage { get; set; }
    }
}
