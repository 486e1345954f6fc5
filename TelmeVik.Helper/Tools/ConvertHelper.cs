/*
 * Extension methods that turn any object into int, bool or nullable date by parsing its ToString
 * text, falling back to a default instead of throwing.
 */
using System;

namespace TelmeVik.Helper.Tools
{
    /// <summary>
    /// 类型转换帮助类：无法转换时返回0、false或null
    /// </summary>
    public static class ConvertHelper
    {
        /// <summary>
        /// 转换为int，失败返回0
        /// </summary>
        public static int ObjToInt(this object obj)
        {
            int result;
            // Example: "12" gives 12, while "1.5", null or "3000000000" (past the int range) give
            // 0.
            return obj != null && int.TryParse(obj.ToString(), out result) ? result : 0;
        }

        /// <summary>
        /// 转换为bool，失败返回false
        /// </summary>
        public static bool ObjToBool(this object obj)
        {
            bool result;
            // bool.TryParse ignores case, so "TRUE" gives true, but "1" gives false.
            return obj != null && bool.TryParse(obj.ToString(), out result) && result;
        }

        /// <summary>
        /// 转换为可空时间，失败返回null
        /// </summary>
        public static DateTime? ObjToDateNull(this object obj)
        {
            DateTime result;
            return obj != null && DateTime.TryParse(obj.ToString(), out result) ? result : (DateTime?)null;
        }
    }
}
