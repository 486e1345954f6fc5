/*
 * Declares the generic read, count, page, insert, update and delete operations that every table
 * DAO shares; predicates are plain delegates, not expression trees.
 */
using System;
using System.Collections.Generic;

namespace TelmeVik.IDao
{
    /// <summary>
    /// 数据访问基接口
    /// </summary>
    public interface IBaseDao<T> where T : class, new()
    {
        IEnumerable<T> GetEntities(Func<T, bool> exp);

        int GetEntitiesCount(Func<T, bool> exp);

        IEnumerable<T> GetEntitiesForPaging(int pageNumber, int pageSize, Func<T, string> orderName, string sortOrder, Func<T, bool> exp);

        T GetEntity(Func<T, bool> exp);

        bool Insert(T entity);

        bool Update(T entity);

        bool Delete(T entity);

        /// <summary>
        /// Deletes by primary key and reports whether a row was removed.
        /// </summary>
        bool Delete(object ID);
    }
}
