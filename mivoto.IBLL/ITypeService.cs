/*
 * Contract that returns type content, as city view models, for a city id.
 */
using System.Collections.Generic;
using TelmeVik.ViewModel.ViewPage;

namespace mivoto.IBLL
{
    /// <summary>
    /// 类型业务接口
    /// </summary>
    public interface ITypeService
    {
        IEnumerable<CityInfoViewModel> GetContent(int CityID);
    }
}
