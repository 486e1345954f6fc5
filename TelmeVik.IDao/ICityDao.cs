/*
 * City DAO contract; adds nothing beyond the generic base operations.
 */
using TelmeVik.Entity;

namespace TelmeVik.IDao
{
    public interface ICityDao : IBaseDao<mivoto_City>
    {
    }
}
