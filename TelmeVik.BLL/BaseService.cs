using TelmeVik.EFDao;
using TelmeVik.IDao;
using System;
using System.Collections.Generic;

namespace TelmeVik.BLL
{
    /// <summary>
    /// Base for the business services: the subclass picks its DAO in SetCurrentDao, and every write
    /// goes through the shared _DbSession, so one SaveChanges commits all DAO changes queued in
    /// that session.
    /// </summary>
    public abstract class BaseService<T>
        where T : class,new()
    {
        #region 初始化
        /// <summary>
        /// 声明成员变量currentDao
        /// </summary>
        private IBaseDao<T> currentDao;

        /// <summary>
        /// 1. 赋值给当前成员
        /// </summary>
        /// <returns></returns>
        public abstract void SetCurrentDao();

        public IBaseDao<T> CurrentDao
        {
            get { return currentDao; }
            set { currentDao = value; }
        }

        /// <summary>
        /// 获取SqlServer操作仓库
        /// </summary>
        public IDao.IDbSession _DbSession = new EFDao.DbSessionEFDao();
        /// <summary>
        /// SetCurrentDao is virtual and runs from the base constructor, after field initializers,
        /// so _DbSession is already set but the subclass constructor body has not run yet.
        /// </summary>
        public BaseService()
        {
            SetCurrentDao();
        }
        #endregion



        #region 单表
        /// <summary>
        /// 获取对象表集合的公共方法
        /// </summary>
        /// <param name="exp">Lambda表达式条件</param>
        /// <returns>返回对象结果集</returns>
        public virtual IEnumerable<T> GetEntities(Func<T, bool> exp)
        {
            // The filter is a Func, not an expression, so it is applied in memory to whatever the
            // DAO returns.
            return currentDao.GetEntities(exp);
        }

        /// <summary>
        /// 用于获取对象表中数据总的条数
        /// </summary>
        /// <param name="exp">Lambda表达式条件</param>
        /// <returns>返回int的值</returns>
        public virtual int GetEntitiesCount(Func<T, bool> exp)
        {
            return currentDao.GetEntitiesCount(exp);
        }


        /// <summary>
        /// 分页的方法
        /// </summary>
        /// <param name="pageNumber">表示第几页</param>
        /// <param name="pageSize">表示行数</param>
        /// <param name="orderName">排序的属性</param>
        /// <param name="sortOrder">表示升序还是降序</param>
        /// <param name="exp">Lambda表达式条件</param>
        /// <returns>返回结果集</returns>
        public virtual IEnumerable<T> GetEntitiesForPaging(int pageNumber, int pageSize, Func<T, string> orderName, string sortOrder, Func<T, bool> exp)
        {
            return currentDao.GetEntitiesForPaging(pageNumber, pageSize, orderName, sortOrder, exp);
        }

        /// <summary>
        /// 获取单个对象的方法
        /// </summary>
        /// <param name="exp">Lambda表达式条件</param>
        /// <returns>返回对象结果集</returns>
        public virtual T GetEntity(Func<T, bool> exp)
        {
            return currentDao.GetEntity(exp);
        }


        /// <summary>
        /// 添加对象的方法
        /// </summary>
        /// <param name="entity">表示添加的对象</param>
        /// <returns>返回bool类型的值</returns>
        public virtual bool Insert(T entity)
        {
            // The DAO result is ignored; success is judged only by SaveChanges writing at least
            // one row.
            currentDao.Insert(entity);
            // SaveChanges commits everything pending in the session, including changes queued by
            // other DAOs of the same session.
            return _DbSession.SaveChanges() > 0;
        }

        /// <summary>
        /// 修改对象的方法
        /// </summary>
        /// <param name="entity">表示修改的对象</param>
        /// <returns>返回bool类型的值</returns>
        public virtual bool Update(T entity)
        {
            currentDao.Update(entity);
            return _DbSession.SaveChanges() > 0;
        }

        /// <summary>
        /// 单个对象删除
        /// </summary>
        /// <param name="entity">表示实体对象</param>
        /// <returns>返回bool类型的值</returns>
        public virtual bool Delete(T entity)
        {
            // Returns false when nothing was pending, for example if the entity was already gone.
            currentDao.Delete(entity);
            return _DbSession.SaveChanges() > 0;
        }

        /// <summary>
        /// 单个对象删除后台ID
        /// </summary>
        /// <param name="ID">表示ID</param>
        /// <returns>返回bool类型的值</returns>
        public virtual bool Delete(object ID)
        {
            // This overload returns the DAO result directly and never calls SaveChanges, unlike
            // Delete(T).
            return currentDao.Delete(ID);
        }
        #endregion
    }
}
