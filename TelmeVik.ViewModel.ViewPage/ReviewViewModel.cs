/*
 * Carries review data between the request, the views and the database. The HttpContextBase
 * constructor fills ID, RoomID and Content from request values, ToViewModel copies one
 * mivoto_review row, and ToViewModelList runs ToViewModel over a sequence. ID and Datetimes come
 * from BaseViewModel, so FormatDatetime can only be read once Datetimes holds a value.
 */
using System.Collections.Generic;
using TelmeVik.Helper.Tools;

namespace TelmeVik.ViewModel.ViewPage
{
    /// <summary>
    /// ReveiwVM
    /// </summary>
    public class ReviewViewModel : BaseViewModel
    {
        #region
        /// <summary>
        /// 用户名
        /// </summary>
        public string Username { get; set; }

        /// <summary>
        /// 图片
        /// </summary>
        public string Pic { get; set; }

        /// <summary>
        /// 内容
        /// </summary>
        public string Content { get; set; }

        /// <summary>
        /// RoomID
        /// </summary>
        public int RoomID { get; set; }
        #endregion

        //-------------------------------------------------------------------------------------------
        #region ReviewViewModel 构造函数
        /// <summary>
        /// ReviewViewModel 构造函数
        /// </summary>
        public ReviewViewModel() { }

        /// <summary>
        /// ReviewViewModel 构造函数
        /// </summary>
        /// <param name="Context">HttpContext对象</param>
        public ReviewViewModel(System.Web.HttpContextBase Context)
        {
            // The request indexer yields null for a missing key, and the ID and RoomID text then
            // goes through ConvertHelper. Username, Pic and Datetimes are not set by this
            // constructor.
            this.ID = ConvertHelper.ObjToInt(Context.Request["ID"]);
            this.RoomID = ConvertHelper.ObjToInt(Context.Request["RoomID"]);
            // Content is kept as the raw request text, with no conversion.
            this.Content = Context.Request["Content"];
        }
        #endregion

        //-------------------------------------------------------------------------------------------
        #region ToViewModel
        /// <summary>
        /// 转化数据库对象到Model中
        /// </summary>
        /// <returns></returns>
        public static ReviewViewModel ToViewModel(TelmeVik.Entity.mivoto_review Entity)
        {
            // RoomID is filled from the review's Room_ID column.
            return new ReviewViewModel
            {
                ID = Entity.ID,
                Username = Entity.R_username,
                Pic = Entity.R_Pic,
                Content = Entity.R_Content,
                Datetimes = Entity.R_datetime,
                RoomID = ConvertHelper.ObjToInt(Entity.Room_ID)
            };
        }

        /// <summary>
        /// 转化数据库对象集合到Model集合中
        /// </summary>
        /// <param name="Entities">数据对象</param>
        /// <returns></returns>
        public static IEnumerable<ReviewViewModel> ToViewModelList(IEnumerable<TelmeVik.Entity.mivoto_review> Entities)
        {
            // Unlike the lazy room projection, this builds the whole list before returning, so a
            // failing row surfaces here. An empty sequence yields an empty list, and a null one
            // throws at the foreach.
            List<ReviewViewModel> model = new List<ReviewViewModel>();
            foreach (var Entity in Entities)
            {
                model.Add(ToViewModel(Entity));
            }
            return model;
        }
        #endregion
    }
}
