/*
 * A JSON result whose payload is a status flag and a message, also exposed as properties for
 * callers.
 */
using System.Web.Mvc;

namespace TelmeVik.Helper.MVCHelper
{
    /// <summary>
    /// 带状态和消息的Json结果
    /// </summary>
    public class FormatJsonResult : JsonResult
    {
        /// <summary>
        /// 状态
        /// </summary>
        public bool Status { get; private set; }

        /// <summary>
        /// 消息
        /// </summary>
        public string Message { get; private set; }

        public FormatJsonResult(bool status, string message)
        {
            Status = status;
            Message = message;
            // Data carries the same pair, so (false, "x") serializes as
            // {"Status":false,"Message":"x"}.
            Data = new { Status = status, Message = message };
        }
    }
}
