/*
 * Short factory calls that build a status-and-message JSON result.
 */
namespace TelmeVik.Helper.MVCHelper
{
    /// <summary>
    /// 生成FormatJsonResult
    /// </summary>
    public static class WebFormatJsonResult
    {
        public static FormatJsonResult WebJsonFormatStatus(bool status)
        {
            // The status-only overload leaves Message null.
            return new FormatJsonResult(status, null);
        }

        public static FormatJsonResult WebJsonFormatStatus(bool status, string message)
        {
            return new FormatJsonResult(status, message);
        }
    }
}
