/*
 * Room-info DAO contract; adds nothing beyond the generic base operations.
 */
using TelmeVik.Entity;

namespace TelmeVik.IDao
{
    public interface IRoomInfoDao : IBaseDao<mivoto_roomInfo>
    {
    }
}
