/*
 * Contract for city lookups that return CityInfoViewModel sequences, plus ConvertProvince, which
 * turns a city array into one string.
 */
using System.Collections.Generic;
using TelmeVik.ViewModel.ViewPage;

namespace mivoto.IBLL
{
    /// <summary>
    /// 城市业务接口
    /// </summary>
    public interface ICityService
    {
        IEnumerable<CityInfoViewModel> GetCities(int ID = 0);

        /// <summary>
        /// Type defaults to the literal "分类", while every other filter defaults to 0 or null.
        /// </summary>
        IEnumerable<CityInfoViewModel> GetClass(string Type = "分类", int ID = 0, string Class = null, string Area = null);

        IEnumerable<CityInfoViewModel> GetTypes(int ID = 0, string Type = null, string City = null, string Class = null, string Area = null);

        IEnumerable<CityInfoViewModel> GetChildCity(CityInfoViewModel Model);

        string ConvertProvince(string[] City);
    }
}
