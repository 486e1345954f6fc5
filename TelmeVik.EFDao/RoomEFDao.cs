/*
 * Gives room rows the generic EF reads and writes over the passed context.
 */
using System.Data.Entity;
using TelmeVik.Entity;
using TelmeVik.IDao;

namespace TelmeVik.EFDao
{
    public class RoomEFDao : BaseEFDao<mivoto_room>, IRoomDao
    {
        public RoomEFDao(DbContext context) : base(context) { }
    }
}
