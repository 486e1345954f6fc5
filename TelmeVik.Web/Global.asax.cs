/*
 * Registers a single route at startup. Only id has a default, so every URL must name both a
 * controller and an action.
 */
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;

namespace TelmeVik.Web
{
    /// <summary>
    /// 站点入口：注册默认路由
    /// </summary>
    public class MvcApplication : HttpApplication
    {
        protected void Application_Start()
        {
            RouteTable.Routes.MapRoute("Default", "{controller}/{action}/{id}", new { id = UrlParameter.Optional });
        }
    }
}
