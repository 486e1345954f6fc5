/*
 * Wraps the current request's session as a string store: values go in as strings and come back
 * through ToString, or as null when absent.
 */
using System.Web;

namespace TelmeVik.Helper.WebHelper
{
    /// <summary>
    /// 当前请求的Session帮助类
    /// </summary>
    public static class SessionHelper
    {
        /// <summary>
        /// 读取Session，不存在返回null
        /// </summary>
        public static string Get(string name)
        {
            object value = HttpContext.Current.Session[name];
            return value == null ? null : value.ToString();
        }

        /// <summary>
        /// 写入Session
        /// </summary>
        public static void Add(string name, string value)
        {
            // Assigning over an existing name replaces its value.
            HttpContext.Current.Session[name] = value;
        }

        /// <summary>
        /// 删除Session
        /// </summary>
        public static void Del(string name)
        {
            // Removing a missing name does nothing.
            HttpContext.Current.Session.Remove(name);
        }
    }
}
