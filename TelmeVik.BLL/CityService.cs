/*
 * Serves city lookups and the type lists of a city, and gives each type a count of rooms that
 * match the given filters. Cities and types come from their DAOs. Rooms are fetched with an
 * always-true condition and then narrowed with LINQ Where calls. The Select projections in
 * GetClass and GetTypes are lazy, so each Total is counted over the room sequence only when the
 * caller enumerates the result, once per type. ConvertProvince joins the names of two cities given
 * as an id pair.
 */
using TelmeVik.Entity;
using TelmeVik.Helper.MVCHelper;
using TelmeVik.Helper.Tools;
using TelmeVik.IDao;
using TelmeVik.ViewModel.ViewPage;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using mivoto.IBLL;

namespace TelmeVik.BLL
{
    public class CityService : BaseService<mivoto_City>, ICityService
    {
        private ICityDao _cityDao;
        private ITypeDao _typeDao;
        private IRoomDao _roomDao;




        /// <summary>
        /// Called from the base constructor. Because _cityDao is also CurrentDao, the inherited
        /// CRUD methods act on cities.
        /// </summary>
        public override void SetCurrentDao()
        {
            _cityDao = _DbSession.CityFactory;
            CurrentDao = _cityDao;
            _typeDao = _DbSession.TypeFactory;
            _roomDao = _DbSession.RoomFactory;
        }

        /// <summary>
        /// 返回省份
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public IEnumerable<CityInfoViewModel> GetCities(int ID = 0)
        {
            IEnumerable<mivoto_City> list;
            // ID 0 means no filter, so every city is returned; any other value keeps only cities
            // with that ID.
            if (ID == 0)
                 list = _cityDao.GetEntities(x => true);
            else
                list = _cityDao.GetEntities(x => x.ID == ID);
            return CityInfoViewModel.ToViewModelList(list);
        }


    

        /// <summary>
        /// 根据省份ID获取相应的类型
        /// </summary>
        /// <param name="Type">分类或热门标签</param>
        /// <param name="ID">所属省份</param>
        /// <param name="Class">当点击二级分类后的二级分类类型</param>
        /// <param name="Area">当点击二级更多后，热门地区详细分类类型</param>
        /// <returns></returns>
        public IEnumerable<CityInfoViewModel> GetClass(string Type = "分类",  int ID = 0, string Class = null,string Area=null)
        {
          
            // ID 0 falls back to city 1, so GetClass() with all defaults gives the "分类" types of
            // city 1.
            IEnumerable<mivoto_Type> list = _typeDao.GetEntities(x => x.T_Type.Equals(Type) && x.T_cityID.Equals(ID==0?1:ID));
            IEnumerable<mivoto_room> roomData = _DbSession.RoomFactory.GetEntities(x=>true);
            IEnumerable<CityInfoViewModel> result = null;
            // For "分类", Total counts rooms whose R_TypeID equals the type's T_ID, optionally
            // narrowed by Area. For any other Type, Total counts rooms whose R_Area equals the
            // type's T_Content, optionally narrowed by Class.
            if (Type == "分类")
            {
                // A null, empty or "全部" Area leaves the rooms unfiltered.
                if (!string.IsNullOrEmpty(Area)&&Area!="全部")
                {
                    roomData = roomData.Where(x => x.R_Area.Equals(Area));
                }
                // Deferred: the projection and its Count run when the caller enumerates. At that
                // point .Value on T_cityID or T_Check throws if the column is null.
                result =list.Select(p =>
                   {
                       return new CityInfoViewModel
                       {
                           ID = p.T_ID,
                           Content = p.T_Content,
                           Type = p.T_Type,
                           CityID = p.T_cityID.Value,
                           IsCheck = p.T_Check.Value,
                           Datetimes = p.T_Datetime,
                           Total = roomData.Where(x => x.R_TypeID.Equals(p.T_ID)).Count()
                       };
                   });
            }
            else
            {
                // A null, empty or "全部" Class leaves the rooms unfiltered.
                if (!string.IsNullOrEmpty(Class) && Class != "全部")
                {
                    roomData = roomData.Where(x => x.R_type.Equals(Class));
                }
                result = list.Select(p =>
                   {
                       return new CityInfoViewModel
                       {
                           ID = p.T_ID,
                           Content = p.T_Content,
                           Type = p.T_Type,
                           CityID = p.T_cityID.Value,
                           IsCheck = p.T_Check.Value,
                           Datetimes = p.T_Datetime,
                           Total = roomData.Where(x => x.R_Area.Equals(p.T_Content)).Count()
                       };
                   });
            }

            return result;      
        }


        /// <summary>
        /// 获得热门旅行地
        /// </summary>
        /// <returns></returns>
        public IEnumerable<CityInfoViewModel> GetTypes(int ID = 0, string Type = null, string City = null,string Class=null,string Area=null)
        {
            IEnumerable<mivoto_Type> list;
            // ID 0 takes the types of every city, and a null Type skips the type filter.
            if (ID==0)
            {
                list = _typeDao.GetEntities(x => true);
            }
            else
            {
                list = _typeDao.GetEntities(x => x.T_cityID == ID);
            }          
            if (Type != null)
            {
                list = list.Where(x => x.T_Type.Equals(Type));
            }

            IEnumerable<mivoto_room> RoomData = _DbSession.RoomFactory.GetEntities(x=>true);
            // Each filter that is set narrows the same room sequence, so the filters combine as
            // AND.
            if (!string.IsNullOrEmpty(City))
                RoomData = RoomData.Where(x => x.R_city.Equals(City));

            // "全部" does not drop the filter. It keeps rooms whose R_type is not the empty string,
            // and null values also pass because null != string.Empty. For example, with Class "全部"
            // a room with R_type "" is left out of every Total.
            if (!string.IsNullOrEmpty(Class)&&Class!="全部")
                RoomData = RoomData.Where(x => x.R_type.Equals(Class));
            else if (Class=="全部")
                RoomData = RoomData.Where(x => x.R_type != string.Empty);

            // Area follows the same rule as Class: a real value matches exactly, and "全部" excludes
            // only empty-string areas.
            if (!string.IsNullOrEmpty(Area) && Area != "全部")
                RoomData = RoomData.Where(x => x.R_Area.Equals(Area));
            else if (Area == "全部")
                RoomData = RoomData.Where(x => x.R_Area != string.Empty);


            // Total counts the filtered rooms whose R_TypeID equals the type's T_ID. For example,
            // with City set, each type gets the number of that city's rooms of that type.
            return list.Select(p =>
            {
                return new CityInfoViewModel
                {
                    ID = p.T_ID,
                    Content = p.T_Content,
                    Type = p.T_Type,
                    CityID = p.T_cityID.Value,
                    IsCheck = p.T_Check.Value,
                    Datetimes = p.T_Datetime,
                    Total = RoomData.Where(x => x.R_TypeID == p.T_ID).Count()

                };
            });
        }


        /// <summary>
        /// 获取子级菜单
        /// </summary>
        /// <param name="Model"></param>
        /// <returns></returns>
        public IEnumerable<CityInfoViewModel> GetChildCity(CityInfoViewModel Model)
        {
            // Children are the cities whose ParentID equals Model.ID; no other field of Model is
            // read.
            IEnumerable<mivoto_City> CityData = _cityDao.GetEntities(x => x.ParentID.Equals(Model.ID));
            return CityInfoViewModel.ToViewModelList(CityData);
        }

        /// <summary>
        /// 加载省地市
        /// </summary>
        /// <param name="City"></param>
        /// <returns></returns>
        public string ConvertProvince(string[] City)
        {
            // City needs at least two elements, the province id and then the city id, or the
            // indexing throws. The two names are concatenated with no separator.
            int ProvinceID = City[0].ObjToInt();
            int cityID = City[1].ObjToInt();
            return _cityDao.GetEntity(x => x.ID.Equals(ProvinceID)).City + _cityDao.GetEntity(x => x.ID.Equals(cityID)).City;
        }

        public void Dispose()
        {
           
        }
    }
}
