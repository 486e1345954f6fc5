/*
 * Serves room data as JSON over GET and handles room creation and joining over POST, passing each
 * request straight to a business service. The POST actions build their view model from the current
 * HttpContext and return the service's FormatJsonResult unchanged.
 */
using System.Web.Mvc;
using mivoto.IBLL;
using TelmeVik.BLL;
using TelmeVik.ViewModel.ViewPage;

namespace TelmeVik.Web.Controllers
{
    /// <summary>
    /// 房间
    /// </summary>
    public class RoomController : Controller
    {
        private readonly IRoomService _roomService = new RoomService();
        private readonly IRoomInfoService _roomInfoService = new RoomInfoService();

        /// <summary>
        /// The defaults of 0 and null are passed on as they are, so filters left out of the query
        /// string reach the service as 0 or null.
        /// </summary>
        public ActionResult GetRoomData(int CityID = 0, string Type = null, string Area = null)
        {
            return Json(_roomService.GetRoomData(CityID, Type, Area), JsonRequestBehavior.AllowGet);
        }

        public ActionResult GetRoomEntity(int ID)
        {
            return Json(_roomService.GetRoomEntity(ID), JsonRequestBehavior.AllowGet);
        }

        public ActionResult GetRoomUserList(int ID, int Count = 20)
        {
            return Json(_roomService.GetRoomUserList(ID, Count), JsonRequestBehavior.AllowGet);
        }

        [HttpPost]
        public ActionResult AddRoom()
        {
            return _roomService.AddRoom(new RoomViewModel(HttpContext));
        }

        [HttpPost]
        public ActionResult JoinRoom()
        {
            return _roomInfoService.JoinRoom(new RoomInfoViewModel(HttpContext));
        }
    }
}
