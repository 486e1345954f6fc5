/*
 * Gives alarm rows the generic EF reads and writes over the passed context.
 */
using System.Data.Entity;
using TelmeVik.Entity;
using TelmeVik.IDao;

namespace TelmeVik.EFDao
{
    public class AlarmEFDao : BaseEFDao<mivoto_Alarm>, IAlarmDao
    {
        public AlarmEFDao(DbContext context) : base(context) { }
    }
}
