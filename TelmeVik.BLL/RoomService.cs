/*
 * Builds room view models for listing, detail and member pages, and creates new rooms. Each method
 * reads through the shared _DbSession factories, pairs room rows with room-info rows through
 * RoomViewModel, and turns city and type ids into their stored names. SetCurrentDao must run
 * before any other method, because it assigns _roomDao and the CurrentDao used by the base
 * service. AddRoom inserts the room and then calls SaveChanges on the same session before it
 * returns the status result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using mivoto.IBLL;
using TelmeVik.Entity;
using System.Linq.Expressions;
using TelmeVik.IDao;
using TelmeVik.ViewModel;
using TelmeVik.ViewModel.ViewPage;
using TelmeVik.Helper.MVCHelper;
using TelmeVik.Helper.PageHelper;
using TelmeVik.Helper.WebHelper;

namespace TelmeVik.BLL
{
    public class RoomService : BaseService<mivoto_room>, IRoomService, IDisposable
    {
        /// <summary>
        /// Room data access object; it stays null until SetCurrentDao assigns it.
        /// </summary>
        private IRoomDao _roomDao;

        public override void SetCurrentDao()
        {
            _roomDao = _DbSession.RoomFactory;
            this.CurrentDao = _roomDao;
        }

        /// <summary>
        /// 获取房间数据
        /// </summary>
        /// <returns></returns>
        public IEnumerable<RoomViewModel> GetRoomData(int CityID = 0, string Type = null, string Area = null)
        {
            // Loads every room and every room-info row; all filters below are applied to the
            // view-model sequence, not to these queries.
            var entity = _roomDao.GetEntities(x => true);
            var roominfo = _DbSession.RoomInfoFactory.GetEntities(x => true);
            var ViewList = RoomViewModel.ToViewModelList(entity, roominfo);
            // A CityID of 0 falls back to city 1, so a call with no arguments lists the rooms of
            // city 1.
            CityID = CityID == 0 ? 1 : CityID;//默认城市
            // The id is turned into its city name, because RoomCity on the view model holds the
            // name and not the id.
            string City = _DbSession.CityFactory.GetEntity(x => x.ID.Equals(CityID)).City;//转换城市
            if (!string.IsNullOrEmpty(City))
                ViewList = ViewList.Where(x => x.RoomCity.Equals(City));
            //如果传类型获取区域
            if (!string.IsNullOrEmpty(Type) && Type!="全部")
                ViewList = ViewList.Where(x => x.Type.Equals(Type));
            // The value 全部 skips the exact type match and only drops rooms whose Type is an empty
            // string.
            if (Type == "全部")
                ViewList = ViewList.Where(x => x.Type != string.Empty);
            //如果传地区
            if (!string.IsNullOrEmpty(Area)&&Area!="全部")
                ViewList = ViewList.Where(x => x.Area.Equals(Area));
            // The value 全部 works the same way for Area: it drops only rooms whose Area is an empty
            // string.
            if(Area=="全部")
                ViewList = ViewList.Where(x => x.Area != string.Empty);
            // Filters are stacked on the sequence; for example, CityID 0, Type 全部 and Area null
            // give the rooms of city 1 that have a non-empty Type.
            return ViewList;
        }

        /// <summary>
        /// 获取房间数据实体
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public RoomViewModel GetRoomEntity(int ID)
        {
            var entity = _roomDao.GetEntity(x => x.ID.Equals(ID));
            // All room-info rows are passed to ToViewModel together with the single room.
            return RoomViewModel.ToViewModel(entity, _DbSession.RoomInfoFactory.GetEntities(x => true));
        }

        /// <summary>
        /// 通过房间ID获取房间用户列表
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public IEnumerable<UserViewModel> GetRoomUserList(int ID, int Count = 20)
        {
            // Each room-info row with this RoomID names one user, and the users are fetched with
            // one query per row.
            var entity = _DbSession.RoomInfoFactory.GetEntities(x => x.RoomID.Equals(ID));
            List<mivoto_User> List = new List<mivoto_User>();
            foreach (var item in entity)
            {
                var user = _DbSession.UserFactory.GetEntity(x => x.U_ID.Equals(item.UserID));
                // Rows whose user is not found are skipped, so the list can be shorter than the
                // row count.
                if (user != null)
                    List.Add(user);
            }
            // Count limits the result after conversion, 20 by default; every matching user is
            // still fetched first.
            return UserViewModel.ToViewModelList(List).Take(Count);
        }

        /// <summary>
        /// 添加房间
        /// </summary>
        /// <param name="Model"></param>
        /// <returns></returns>
        public FormatJsonResult AddRoom(RoomViewModel Model)
        {
            mivoto_room room = new mivoto_room();
            //赋房间属性
            room.R_room = Model.RoomName;
            // RoomCity holds a city id as text here; it is converted to int and replaced by that
            // city's name.
            room.R_city = _DbSession.CityFactory.GetEntity(x => x.ID.Equals(Convert.ToInt32(Model.RoomCity))).City;
            room.R_Content = Model.Content;
            room.R_type = Model.Type;
            // The type id is found by matching T_Content to Model.Type, so Type must be the text
            // of an existing type.
            room.R_TypeID = _DbSession.TypeFactory.GetEntity(x => x.T_Content.Equals(Model.Type)).T_ID;
            room.R_Area = Model.Area;
            room.R_StartDatetime = Model.StartDatetime;
            room.R_EndDatetime = Model.EndDatetime;
            room.R_Creatdatetime = DateTime.Now;
            // New rooms are marked as checked as soon as they are created.
            room.R_IsCheck = true;
            // When no file is uploaded, a default image path is stored instead.
            room.R_Pic = Model.FilePic != null ? FileUploadHelper.UploadPic(Model.FilePic) : @"\images\item-1.jpg";
            bool state = _roomDao.Insert(room);
            // The Insert result decides the reported status, and SaveChanges commits the session.
            _DbSession.SaveChanges();
            return WebFormatJsonResult.WebJsonFormatStatus(state, SysOperate.Add);
        }

        /// <summary>
        /// Holds no resources of its own, so this does nothing.
        /// </summary>
        public void Dispose()
        {

        }
    }
}
