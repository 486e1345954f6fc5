using System;
using System.Collections.Generic;
using System.Web;
using TelmeVik.Helper.Tools;

namespace TelmeVik.ViewModel.ViewPage
{
    /// <summary>
    /// 城市和类型VM
    /// </summary>
    public class CityInfoViewModel : BaseViewModel
    {
        #region
        /// <summary>
        /// 父ID
        /// </summary>
        public int ParentID { get; set; }
        /// <summary>
        /// 城市名称
        /// </summary>
        public string CityName { get; set; }
        /// <summary>
        /// 类型名称
        /// </summary>
        public string Content { get; set; }
        /// <summary>
        /// 类型
        /// </summary>
        public string Type { get; set; }
        /// <summary>
        /// 城市ID
        /// </summary>
        public int CityID { get; set; }
        /// <summary>
        /// IsCheck
        /// </summary>
        public bool IsCheck { get; set; }

        /// <summary>
        /// 总数
        /// </summary>
        public int Total { get; set; }
        #endregion

        //-------------------------------------------------------------------------------------------

        #region CityInfoViewModel 构造函数
        /// <summary>
        /// CityInfoViewModel 构造函数
        /// </summary>
        public CityInfoViewModel() { }

        /// <summary>
        /// CityInfoViewModel 构造函数
        /// </summary>
        /// <param name="Context">HttpContext对象</param>
        public CityInfoViewModel(HttpContextBase Context)
        {
            // Only ID and ParentID are read from the form, and the other fields keep their
            // defaults. A missing or non-numeric field becomes whatever ConvertHelper.ObjToInt
            // returns for it.
            this.ID = ConvertHelper.ObjToInt(Context.Request["ID"]);
            this.ParentID = ConvertHelper.ObjToInt(Context.Request["ParentID"]);
        }
        #endregion

        //-------------------------------------------------------------------------------------------
        #region ToViewModel
        /// <summary>
        /// 把城市转化为VM
        /// </summary>
        /// <param name="Entity"></param>
        /// <returns></returns>
        public static CityInfoViewModel ToViewModel(TelmeVik.Entity.mivoto_City Entity)
        {
            // IsCity and ParentID are nullable columns read with .Value, so a row with either one
            // null throws here instead of mapping to a default.
            return new CityInfoViewModel
            {
                ID = Entity.ID,
                CityName = Entity.City,
                IsCheck = Entity.IsCity.Value,
                ParentID = Entity.ParentID.Value,
                Datetimes = Entity.CreatDatetime
            };
        }

        /// <summary>
        /// 把类型转化为VM
        /// </summary>
        /// <param name="Entity"></param>
        /// <returns></returns>
        public static CityInfoViewModel ToViewModel(TelmeVik.Entity.mivoto_Type Entity)
        {
            // T_cityID and T_Check are read with .Value, so a type row with a null city or check
            // flag throws. CityName and ParentID stay unset for types, because this model carries
            // both cities and types.
            return new CityInfoViewModel
            {
                ID = Entity.T_ID,
                Content = Entity.T_Content,
                Type = Entity.T_Type,
                CityID = Entity.T_cityID.Value,
                IsCheck = Entity.T_Check.Value,
                Datetimes = Entity.T_Datetime,
            };
        }

        /// <summary>
        /// 把City VM转化为实体对象
        /// </summary>
        /// <param name="Model"></param>
        /// <returns></returns>
        public static TelmeVik.Entity.mivoto_City ToCityEntity(CityInfoViewModel Model)
        {
            // Content, Type and CityID are type fields and are ignored.
            return new TelmeVik.Entity.mivoto_City
            {
                ID = Model.ID,
                City = Model.CityName,
                IsCity = Model.IsCheck,
                ParentID = Model.ParentID,
                CreatDatetime = Model.Datetimes,
            };
        }

        /// <summary>
        /// 把Type VM转化为实体对象
        /// </summary>
        /// <param name="Model"></param>
        /// <returns></returns>
        public static TelmeVik.Entity.mivoto_Type ToTypeEntity(CityInfoViewModel Model)
        {
            // CityID and IsCheck are always written as non-null values. A model that never had
            // them set stores 0 and false rather than null.
            return new TelmeVik.Entity.mivoto_Type
            {
                T_ID = Model.ID,
                T_Content = Model.Content,
                T_Type = Model.Type,
                T_cityID = Model.CityID,
                T_Check = Model.IsCheck,
                T_Datetime = Model.Datetimes,
            };
        }

        /// <summary>
        /// 转化数据库对象集合到Model集合中
        /// </summary>
        /// <param name="Entities">数据对象</param>
        /// <returns></returns>
        public static IEnumerable<CityInfoViewModel> ToViewModelList(IEnumerable<TelmeVik.Entity.mivoto_City> Entities)
        {
            // The list is materialised before returning, so later changes to the source do not
            // affect it.
            List<CityInfoViewModel> Models = new List<CityInfoViewModel>();
            foreach (var Entity in Entities)
            {
                Models.Add(ToViewModel(Entity));
            }
            return Models;
        }

        /// <summary>
        /// 转化数据库对象集合到Model集合中
        /// </summary>
        /// <param name="Entities">数据对象</param>
        /// <returns></returns>
        public static IEnumerable<CityInfoViewModel> ToViewModelList(IEnumerable<TelmeVik.Entity.mivoto_Type> Entities)
        {
            // This is the type-entity overload. Each row goes through the mivoto_Type mapping, so any
            // null T_cityID or T_Check aborts the whole list.
            List<CityInfoViewModel> Models = new List<CityInfoViewModel>();
            foreach (var Entity in Entities)
            {
                Models.Add(ToViewModel(Entity));
            }
            return Models;
        }
        #endregion
    }
}
