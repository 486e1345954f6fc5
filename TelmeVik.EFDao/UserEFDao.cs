/*
 * Gives user rows the generic EF reads and writes over the passed context.
 */
using System.Data.Entity;
using TelmeVik.Entity;
using TelmeVik.IDao;

namespace TelmeVik.EFDao
{
    public class UserEFDao : BaseEFDao<mivoto_User>, IUserDao
    {
        public UserEFDao(DbContext context) : base(context) { }
    }
}
