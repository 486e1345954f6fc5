/*
 * Implements the generic DAO contract over a context supplied by the caller, so every DAO built on
 * the same context shares its change tracking. Insert, Update and Delete(entity) only mark
 * entities; they reach the database when the context's owner saves.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using TelmeVik.IDao;

namespace TelmeVik.EFDao
{
    /// <summary>
    /// EF数据访问基类：条件在内存中过滤，写操作等待会话的SaveChanges
    /// </summary>
    public class BaseEFDao<T> : IBaseDao<T> where T : class, new()
    {
        private readonly DbContext _context;

        public BaseEFDao(DbContext context)
        {
            _context = context;
        }

        public IEnumerable<T> GetEntities(Func<T, bool> exp)
        {
            // exp is a Func, so Where runs in memory after the set's rows are loaded; the same
            // holds for Count, FirstOrDefault and the paging query.
            return _context.Set<T>().Where(exp).ToList();
        }

        public int GetEntitiesCount(Func<T, bool> exp)
        {
            return _context.Set<T>().Count(exp);
        }

        public IEnumerable<T> GetEntitiesForPaging(int pageNumber, int pageSize, Func<T, string> orderName, string sortOrder, Func<T, bool> exp)
        {
            IEnumerable<T> list = _context.Set<T>().Where(exp);
            // Only the exact string "desc" sorts descending; "DESC", null or anything else sorts
            // ascending.
            list = sortOrder == "desc" ? list.OrderByDescending(orderName) : list.OrderBy(orderName);
            // Pages start at 1: page 2 of size 3 skips 3 rows and takes rows 4 to 6, and a page
            // past the end comes back empty.
            return list.Skip((pageNumber - 1) * pageSize).Take(pageSize).ToList();
        }

        public T GetEntity(Func<T, bool> exp)
        {
            return _context.Set<T>().FirstOrDefault(exp);
        }

        public bool Insert(T entity)
        {
            _context.Set<T>().Add(entity);
            return true;
        }

        public bool Update(T entity)
        {
            _context.Entry(entity).State = EntityState.Modified;
            return true;
        }

        public bool Delete(T entity)
        {
            _context.Entry(entity).State = EntityState.Deleted;
            return true;
        }

        /// <summary>
        /// 按主键删除并立即提交，不存在返回false
        /// </summary>
        public bool Delete(object ID)
        {
            T entity = _context.Set<T>().Find(ID);
            if (entity == null)
                return false;
            _context.Set<T>().Remove(entity);
            // SaveChanges commits every pending change on the shared context, not only this
            // removal.
            return _context.SaveChanges() > 0;
        }
    }
}
