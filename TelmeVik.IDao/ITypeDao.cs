/*
 * Type DAO contract; adds nothing beyond the generic base operations.
 */
using TelmeVik.Entity;

namespace TelmeVik.IDao
{
    public interface ITypeDao : IBaseDao<mivoto_Type>
    {
    }
}
