/*
 * Simulates a visitor in process: Open builds a fresh HttpContext from a query string, attaches
 * one session container kept for the Browser's lifetime, makes it current and returns a new
 * controller wired to it. The helpers chain requests and unwrap JSON results.
 */
using System;
using System.IO;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using System.Web.SessionState;
using TelmeVik.Helper.MVCHelper;
using TelmeVik.Web.Controllers;

namespace TelmeVik.Tests
{
    /// <summary>
    /// 进程内的访客：每个请求一个HttpContext，Session在请求之间保留
    /// </summary>
    public class Browser
    {
        /// <summary>
        /// One container per Browser, so session values such as the captcha and login name survive
        /// from one Open to the next.
        /// </summary>
        private readonly HttpSessionStateContainer _session = new HttpSessionStateContainer("test", new SessionStateItemCollection(), new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseCookies, SessionStateMode.InProc, false);

        public HttpSessionState Session { get { return HttpContext.Current.Session; } }

        /// <summary>
        /// 用表单或查询字符串发起请求，返回控制器
        /// </summary>
        public T Open<T>(string query = "") where T : Controller, new()
        {
            // These AppDomain values give the in-process runtime its application virtual path and
            // physical root, here the test output folder.
            AppDomain.CurrentDomain.SetData(".appVPath", "/");
            AppDomain.CurrentDomain.SetData(".appPath", AppDomain.CurrentDomain.BaseDirectory);
            var context = new HttpContext(new HttpRequest("", "http://localhost/", query), new HttpResponse(new StringWriter()));
            SessionStateUtility.AddHttpSessionStateToContext(context, _session);
            // Setting Current lets code that reads HttpContext.Current, like the cookie and
            // session helpers, see this request.
            HttpContext.Current = context;
            var controller = new T();
            controller.ControllerContext = new ControllerContext(new HttpContextWrapper(context), new RouteData(), controller);
            return controller;
        }

        /// <summary>
        /// 取验证码
        /// </summary>
        public string CheckCode()
        {
            Open<UserController>().CheckCode();
            return (string)Session["CheckCode"];
        }

        public bool Register(string username)
        {
            // CheckCode() runs inside the argument, finishing its own request and storing the code
            // in the shared session before the registration request is opened.
            return Status(Open<UserController>("Username=" + username + "&Pwd=secret&Nickname=N&Province=2&city=3&Job=dev&Sex=F&CheckCode=" + CheckCode()).AddUser());
        }

        public bool LogIn(string username, string pwd = "secret")
        {
            return Status(Open<UserController>("Username=" + username + "&Pwd=" + pwd + "&Code=" + CheckCode()).CheckUserStatus());
        }

        public bool AddRoom(string name, string type = "户外", string area = "长城")
        {
            return Status(Open<RoomController>("RoomName=" + name + "&Type=" + type + "&City=1&Content=c&StartDate=2027-01-01&EndDate=2027-01-02&Area=" + area).AddRoom());
        }

        public static bool Status(ActionResult result)
        {
            // Throws InvalidCastException when the action returned something other than a
            // FormatJsonResult.
            return ((FormatJsonResult)result).Status;
        }

        public static T Data<T>(ActionResult result)
        {
            return (T)((JsonResult)result).Data;
        }
    }
}
