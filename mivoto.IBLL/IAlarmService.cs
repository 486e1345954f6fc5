/*
 * Contract for alarms: one is recorded from a review model, and alarm view models are read back.
 */
using System.Collections.Generic;
using TelmeVik.ViewModel.ViewPage;

namespace mivoto.IBLL
{
    /// <summary>
    /// 提醒业务接口
    /// </summary>
    public interface IAlarmService
    {
        void AddAlarmInfo(ReviewViewModel Model);

        IEnumerable<AlarmViewModel> GetIsReadInfo();
    }
}
