/*
 * Creates alarm records for the users who have joined a room when that room gets a review, and
 * lists the flagged alarms of the user named in the session. Both methods use the shared
 * DbSession: memberships come from RoomInfoFactory, users from UserFactory, and alarms go through
 * the alarm DAO set in SetCurrentDao.
 */
using TelmeVik.Entity;
using TelmeVik.Helper.WebHelper;
using TelmeVik.IDao;
using TelmeVik.ViewModel.ViewPage;
using System;
using System.Collections.Generic;
using mivoto.IBLL;

namespace TelmeVik.BLL
{
    /// <summary>
    /// 报警业务方法类
    /// </summary>
    public class AlarmService : BaseService<mivoto_Alarm>, IAlarmService
    {
        /// <summary>
        /// Same object as CurrentDao, kept under its alarm-specific type. It is filled by
        /// SetCurrentDao, which the base constructor calls.
        /// </summary>
        private IAlarmDao _alarmDao;

        public override void SetCurrentDao()
        {
            _alarmDao = _DbSession.AlarmFactory;
            CurrentDao = _alarmDao;
        }


        /// <summary>
        /// 添加报警信息
        /// </summary>
        /// <param name="Model"></param>
        /// <returns></returns>
        public void AddAlarmInfo(ReviewViewModel Model)
        {
            // Each membership row of the reviewed room yields one alarm, so a room with three
            // joined users gets three inserts.
            IEnumerable<mivoto_roomInfo> list = _DbSession.RoomInfoFactory.GetEntities(x => x.RoomID.Equals(Model.RoomID));

            foreach (mivoto_roomInfo item in list)
            {
                mivoto_Alarm entity = new mivoto_Alarm()
                {
                    User_ID = item.UserID,
                    Room_ID = item.RoomID,
                    IsRead = true
                };
                _alarmDao.Insert(entity);

            }

            // Called once, after every insert in the loop.
            _DbSession.SaveChanges();
        }


        /// <summary>
        /// 获取登录用户是否有未读的评论
        /// </summary>
        /// <returns></returns>
        public IEnumerable<AlarmViewModel> GetIsReadInfo()
        {
            string Username = SessionHelper.Get("Username");
            mivoto_User user = _DbSession.UserFactory.GetEntity(x => x.U_username.Equals(Username));
            if (user == null)//未登录或用户不存在
                return new List<AlarmViewModel>();
            int UserID = user.U_ID;
            // An alarm counts as unread while IsRead is true, which is the value AddAlarmInfo
            // gives new alarms.
            return AlarmViewModel.ToViewModelList(_alarmDao.GetEntities(x => x.User_ID.Equals(UserID) && x.IsRead.Equals(true)));
        }
    }
}
