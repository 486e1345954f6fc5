/*
 * Reads the type records for one city and turns them into city-info view models; SetCurrentDao
 * must run first so that _typeDao is bound from the shared session.
 */
using System;
using System.Collections.Generic;
using System.Web;
using mivoto.IBLL;
using TelmeVik.Entity;
using System.Linq.Expressions;
using TelmeVik.IDao;
using TelmeVik.ViewModel.ViewPage;

namespace TelmeVik.BLL
{
    public class TypeService:BaseService<mivoto_Type>,ITypeService
    {
        private ITypeDao _typeDao;
        public override void SetCurrentDao()
        {
            _typeDao = _DbSession.TypeFactory;
            this.CurrentDao = _typeDao;
        }


        /// <summary>
        /// 根据城市获取内容
        /// </summary>
        /// <param name="CityID"></param>
        /// <returns></returns>
        public IEnumerable<CityInfoViewModel> GetContent(int CityID)
        {
            // Gets every type whose T_cityID equals CityID; if none match, the sequence is empty.
            var Entities=_typeDao.GetEntities(x => x.T_cityID.Equals(CityID));
            return CityInfoViewModel.ToViewModelList(Entities);
        }

    }
}
