/*
 * Moves room data between an edit form, the database and the views. The HttpContextBase
 * constructor reads the posted fields and the uploaded picture file, ToViewModel converts one
 * mivoto_room row, and ToViewModelList projects a sequence of rows with the same field mapping.
 * Both conversions take the room-info rows as a second argument and set Total to how many of those
 * rows point at the room, so callers must pass that set along with the rooms.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelmeVik.Helper.Tools;
using System.Web;

namespace TelmeVik.ViewModel.ViewPage
{
    /// <summary>
    /// RoomVM
    /// </summary>
    public class RoomViewModel : BaseViewModel
    {
        #region
        /// <summary>
        /// 房间
        /// </summary>
        public string RoomName { get; set; }

        /// <summary>
        /// 城市
        /// </summary>
        public string RoomCity { get; set; }

        /// <summary>
        /// 内容
        /// </summary>
        public string Content { get; set; }

        /// <summary>
        /// 房间类型
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// 图片
        /// </summary>
        public string Pic { get; set; }

        /// <summary>
        /// 类型ID
        /// </summary>
        public int TypeID { get; set; }

        /// <summary>
        /// 区域
        /// </summary>
        public string Area { get; set; }

        /// <summary>
        /// 城市
        /// </summary>
        public string City { get; set; }

        /// <summary>
        /// IsCheck
        /// </summary>
        public bool IsCheck { get; set; }

        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime? StartDatetime { get; set; }

        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime? EndDatetime { get; set; }

        /// <summary>
        /// 总数
        /// </summary>
        public int Total { get; set; }
        #endregion

        /// <summary>
        /// 图片
        /// </summary>
        public HttpPostedFileBase FilePic { get; set; }

        //-------------------------------------------------------------------------------------------

        #region RoomVM 构造函数
        /// <summary>
        /// RoomVM 构造函数
        /// </summary>
        public RoomViewModel() { }

        /// <summary>
        /// RoomVM 构造函数
        /// </summary>
        /// <param name="Context">HttpContext对象</param>
        public RoomViewModel(System.Web.HttpContextBase Context)
        {
            // ID goes through ConvertHelper, while the text fields are taken as the request
            // returns them, which is null when a key is absent.
            this.ID = ConvertHelper.ObjToInt(Context.Request["ID"]);
            this.RoomName = Context.Request["RoomName"];
            this.Type = Context.Request["Type"];
            // The form field named City goes into RoomCity, not into the City property, which this
            // constructor leaves null.
            this.RoomCity = Context.Request["City"];
            this.Content = Context.Request["Content"];
            this.StartDatetime = ConvertHelper.ObjToDateNull(Context.Request["StartDate"]);
            this.EndDatetime = ConvertHelper.ObjToDateNull(Context.Request["EndDate"]);
            this.Area = Context.Request["Area"];
            // Request.Files gives null when no file was posted under PicFile, so FilePic must be
            // null-checked before use. The Pic path string is not set from the request.
            this.FilePic = Context.Request.Files["PicFile"];
        }
        #endregion

        //-------------------------------------------------------------------------------------------
        #region ToViewModel
        /// <summary>
        /// 转化数据库对象到Model中
        /// </summary>
        /// <returns></returns>
        public static RoomViewModel ToViewModel(TelmeVik.Entity.mivoto_room Entity, IEnumerable<TelmeVik.Entity.mivoto_roomInfo> RoomInfoData)
        {
            // R_TypeID.Value throws InvalidOperationException when that column is null. Total
            // counts the RoomInfoData entries whose RoomID equals this room's ID: with info rows
            // for rooms 7, 7 and 9 and a room whose ID is 7, Total is 2. RoomInfoData is scanned
            // once per call, and IsCheck and City are left at their defaults.
            return new RoomViewModel
            {
                ID = Entity.ID,
                RoomName = Entity.R_room,
                RoomCity = Entity.R_city,
                Content = Entity.R_Content,
                Type = Entity.R_type,
                Pic = Entity.R_Pic,
                TypeID = Entity.R_TypeID.Value,
                Area = Entity.R_Area,
                Datetimes = Entity.R_Creatdatetime,
                StartDatetime = Entity.R_StartDatetime,
                EndDatetime = Entity.R_EndDatetime,
                Total = RoomInfoData.Where(k=>k.RoomID==Entity.ID).Count()
            };
        }

        /// <summary>
        /// 转化数据库对象集合到Model集合中
        /// </summary>
        /// <param name="RoomData">数据对象</param>
        /// <returns></returns>
        public static IEnumerable<RoomViewModel> ToViewModelList(IEnumerable<TelmeVik.Entity.mivoto_room> RoomData, IEnumerable<TelmeVik.Entity.mivoto_roomInfo> RoomInfoData)
        {
            // This projection is lazy, so RoomInfoData is re-scanned for every room each time the
            // result is enumerated, and a null R_TypeID throws only during enumeration.
            return RoomData.Select(p => new RoomViewModel
            {
                ID = p.ID,
                RoomName = p.R_room,
                RoomCity = p.R_city,
                Content = p.R_Content,
                Type = p.R_type,
                Pic = p.R_Pic,
                TypeID = p.R_TypeID.Value,
                Area = p.R_Area,
                Datetimes = p.R_Creatdatetime,
                StartDatetime = p.R_StartDatetime,
                EndDatetime = p.R_EndDatetime,
                Total = RoomInfoData.Where(k => k.RoomID == p.ID).Count()
            });
        }
        #endregion
    }
}
