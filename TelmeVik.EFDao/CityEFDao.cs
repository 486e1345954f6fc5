/*
 * Gives city rows the generic EF reads and writes over the passed context.
 */
using System.Data.Entity;
using TelmeVik.Entity;
using TelmeVik.IDao;

namespace TelmeVik.EFDao
{
    public class CityEFDao : BaseEFDao<mivoto_City>, ICityDao
    {
        public CityEFDao(DbContext context) : base(context) { }
    }
}
