/*
 * Joins the session's user to a room and keeps one membership row per user and room. It looks up
 * the user by the session name and rejects the request if that user already has a row for the
 * room. Otherwise it inserts a new row and saves.
 */
using TelmeVik.Entity;
using TelmeVik.Helper.MVCHelper;
using TelmeVik.Helper.PageHelper;
using TelmeVik.Helper.WebHelper;
using TelmeVik.IDao;
using TelmeVik.ViewModel.ViewPage;
using System;
using mivoto.IBLL;

namespace TelmeVik.BLL
{
    public class RoomInfoService : BaseService<mivoto_roomInfo>, IRoomInfoService
    {
        private IRoomInfoDao _roomInfoDao;

        public override void SetCurrentDao()
        {
            _roomInfoDao = _DbSession.RoomInfoFactory;
            CurrentDao = _roomInfoDao;
        }

        /// <summary>
        /// 加入房间
        /// </summary>
        /// <param name="Model"></param>
        /// <returns></returns>
        public FormatJsonResult JoinRoom(RoomInfoViewModel Model)
        {
            int RoomID = Model.RoomID;
            // No user for the session name, which includes not being logged in, yields a false
            // status.
            mivoto_User user = _DbSession.UserFactory.GetEntity(x => x.U_username.Equals(SessionHelper.Get("Username")));
            if (user == null)//未登录或用户不存在
                return WebFormatJsonResult.WebJsonFormatStatus(false);
            int UserID = user.U_ID;

            mivoto_roomInfo roomEntity = _roomInfoDao.GetEntity(x => x.RoomID.Equals(RoomID) && x.UserID.Equals(UserID));

            // A repeated join returns false with SysOperate.JoinYes as the message.
            if (roomEntity !=null)
            {
                return WebFormatJsonResult.WebJsonFormatStatus(false, SysOperate.JoinYes);
            }
               

            mivoto_roomInfo entity = new mivoto_roomInfo()
            {
                UserID = UserID,
                RoomID = RoomID,
                CreatDatetime = DateTime.Now,
            };
            // Success returns the same JoinYes text as the repeated-join case; only the status
            // flag tells the two apart.
            bool result = _roomInfoDao.Insert(entity);
            _DbSession.SaveChanges();
            return WebFormatJsonResult.WebJsonFormatStatus(result, SysOperate.JoinYes);
        }
    }
}
