/*
 * Reads and writes cookies on the current request's HttpContext; reads prefer a cookie already set
 * on the response in the same request, and clearing overwrites the cookie with an empty, already
 * expired one.
 */
using System;
using System.Linq;
using System.Web;

namespace TelmeVik.Helper.WebHelper
{
    /// <summary>
    /// Cookie帮助类
    /// </summary>
    public static class CookieHelper
    {
        /// <summary>
        /// 读取Cookie，不存在返回空字符串；本次请求已写入的Cookie优先
        /// </summary>
        public static string GetCookieValue(string name)
        {
            HttpContext context = HttpContext.Current;
            // AllKeys is checked first because indexing the response collection by a missing name
            // adds an empty cookie to the response.
            HttpCookie cookie = context.Response.Cookies.AllKeys.Contains(name) ? context.Response.Cookies[name] : context.Request.Cookies[name];
            return cookie == null || cookie.Value == null ? "" : cookie.Value;
        }

        /// <summary>
        /// 写入会话Cookie
        /// </summary>
        public static void SetCookie(string name, string value)
        {
            // Set replaces any response cookie of the same name; with no Expires the browser keeps
            // it only for its session.
            HttpContext.Current.Response.Cookies.Set(new HttpCookie(name, value));
        }

        /// <summary>
        /// 写入带过期时间的Cookie
        /// </summary>
        public static void SetCookie(string name, string value, DateTime expires)
        {
            HttpContext.Current.Response.Cookies.Set(new HttpCookie(name, value) { Expires = expires });
        }

        /// <summary>
        /// 清除Cookie
        /// </summary>
        public static void ClearCookie(string name)
        {
            SetCookie(name, "", DateTime.Now.AddDays(-1));
        }
    }
}
