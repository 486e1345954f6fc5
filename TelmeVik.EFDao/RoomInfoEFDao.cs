/*
 * Gives room-info rows the generic EF reads and writes over the passed context.
 */
using System.Data.Entity;
using TelmeVik.Entity;
using TelmeVik.IDao;

namespace TelmeVik.EFDao
{
    public class RoomInfoEFDao : BaseEFDao<mivoto_roomInfo>, IRoomInfoDao
    {
        public RoomInfoEFDao(DbContext context) : base(context) { }
    }
}
