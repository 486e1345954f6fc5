/*
 * Exposes the alarm service's unread-info query as JSON; AllowGet lets GET requests receive it,
 * which MVC's JSON result refuses by default.
 */
using System.Web.Mvc;
using mivoto.IBLL;
using TelmeVik.BLL;

namespace TelmeVik.Web.Controllers
{
    /// <summary>
    /// 提醒
    /// </summary>
    public class AlarmController : Controller
    {
        private readonly IAlarmService _alarmService = new AlarmService();

        public ActionResult GetIsReadInfo()
        {
            return Json(_alarmService.GetIsReadInfo(), JsonRequestBehavior.AllowGet);
        }
    }
}
