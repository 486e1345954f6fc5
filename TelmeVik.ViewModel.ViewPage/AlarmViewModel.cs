/*
 * Turns alarm rows from the database into AlarmViewModel objects. ToViewModel converts a single
 * row, and ToViewModelList calls it for each row of a sequence. Unlike the other view models in
 * this folder, it does not derive from BaseViewModel and has no constructor that reads the
 * request.
 */
using System.Collections.Generic;
using TelmeVik.Helper.Tools;

namespace TelmeVik.ViewModel.ViewPage
{
    /// <summary>
    /// 提醒VM
    /// </summary>
    public class AlarmViewModel
    {
        #region
        /// <summary>
        /// ID
        /// </summary>
        public int ID { get; set; }
        
        /// <summary>
        /// UserID
        /// </summary>
        public int UserID { get; set; }

        /// <summary>
        /// RoomID
        /// </summary>
        public int RoomID { get; set; }

        /// <summary>
        /// IsRead
        /// </summary>
        public bool IsRead { get; set; }

        /// <summary>
        /// 总数
        /// </summary>
        public int Total { get; set; }
        #endregion

        #region ToViewModel
        /// <summary>
        /// 转化数据库对象到Model中
        /// </summary>
        /// <returns></returns>
        public static AlarmViewModel ToViewModel(TelmeVik.Entity.mivoto_Alarm Entity)
        {
            // Alarm_ID is copied as it is, while User_ID, Room_ID and IsRead pass through
            // ConvertHelper. Total is not assigned here, so it keeps its default of 0.
            return new AlarmViewModel
            {
                ID = Entity.Alarm_ID,
                UserID = ConvertHelper.ObjToInt(Entity.User_ID),
                RoomID = ConvertHelper.ObjToInt(Entity.Room_ID),
                IsRead = ConvertHelper.ObjToBool(Entity.IsRead),
            };
        }

        /// <summary>
        /// 转化数据库对象集合到Model集合中
        /// </summary>
        /// <param name="Entities">数据对象</param>
        /// <returns></returns>
        public static IEnumerable<AlarmViewModel> ToViewModelList(IEnumerable<TelmeVik.Entity.mivoto_Alarm> Entities)
        {
            // The list is filled eagerly, so every row is converted before the method returns; an
            // empty input gives an empty list.
            IList<AlarmViewModel> model = new List<AlarmViewModel>();
            foreach (var Entity in Entities)
            {
                model.Add(ToViewModel(Entity));
            }
            return model;
        }
        #endregion
    }
}
