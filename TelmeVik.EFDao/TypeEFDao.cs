/*
 * Gives type rows the generic EF reads and writes over the passed context.
 */
using System.Data.Entity;
using TelmeVik.Entity;
using TelmeVik.IDao;

namespace TelmeVik.EFDao
{
    public class TypeEFDao : BaseEFDao<mivoto_Type>, ITypeDao
    {
        public TypeEFDao(DbContext context) : base(context) { }
    }
}
