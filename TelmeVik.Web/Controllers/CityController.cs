/*
 * Forwards city and type lookups from request parameters to the city and type services and returns
 * their results as JSON, allowing GET.
 */
using System.Web.Mvc;
using mivoto.IBLL;
using TelmeVik.BLL;
using TelmeVik.ViewModel.ViewPage;

namespace TelmeVik.Web.Controllers
{
    /// <summary>
    /// 城市和类型
    /// </summary>
    public class CityController : Controller
    {
        /// <summary>
        /// Each controller instance builds its own services, and MVC creates a controller per
        /// request, so each request gets new ones.
        /// </summary>
        private readonly ICityService _cityService = new CityService();
        private readonly ITypeService _typeService = new TypeService();

        public ActionResult GetCities(int ID = 0)
        {
            return Json(_cityService.GetCities(ID), JsonRequestBehavior.AllowGet);
        }

        public ActionResult GetChildCity()
        {
            // The view model is built from the request context, so the parent ID comes from
            // request values such as ID=2.
            return Json(_cityService.GetChildCity(new CityInfoViewModel(HttpContext)), JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Parameters bind to request values of the same name, so a missing ID falls back to 0.
        /// </summary>
        public ActionResult GetClass(string Type = "分类", int ID = 0, string Class = null, string Area = null)
        {
            return Json(_cityService.GetClass(Type, ID, Class, Area), JsonRequestBehavior.AllowGet);
        }

        public ActionResult GetTypes(int ID = 0, string Type = null, string City = null, string Class = null, string Area = null)
        {
            return Json(_cityService.GetTypes(ID, Type, City, Class, Area), JsonRequestBehavior.AllowGet);
        }

        public ActionResult GetContent(int CityID)
        {
            return Json(_typeService.GetContent(CityID), JsonRequestBehavior.AllowGet);
        }
    }
}
