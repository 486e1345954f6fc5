/*
 * Reads the reviews of a room and adds a review for the user named in the session, answering with
 * a JSON status. A successful insert triggers AddAlarmInfo on a new AlarmService. That service
 * builds its own DbSession, so its alarms are saved in a separate session from the review.
 */
using TelmeVik.Entity;
using TelmeVik.Helper.MVCHelper;
using TelmeVik.Helper.PageHelper;
using TelmeVik.Helper.WebHelper;
using TelmeVik.IDao;
using TelmeVik.ViewModel.ViewPage;
using System;
using System.Collections.Generic;
using mivoto.IBLL;

namespace TelmeVik.BLL
{
    /// <summary>
    /// 评论业务方法类
    /// </summary>
    public class ReviewService : BaseService<mivoto_review>, IReviewService
    {

        /// <summary>
        /// Set by SetCurrentDao, which the base constructor calls; it also serves as CurrentDao.
        /// </summary>
        private IReviewDao _reviewDao;
        public override void SetCurrentDao()
        {
            _reviewDao = _DbSession.ReviewFactory;
            CurrentDao = _reviewDao;
        }


        /// <summary>
        /// 根据查出房间的所有评论
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public IEnumerable<ReviewViewModel> GetRoomReview(int ID)
        {
            IEnumerable<mivoto_review> ReviewList = _reviewDao.GetEntities(x => x.Room_ID.Equals(ID));
            return ReviewViewModel.ToViewModelList(ReviewList);
        }

        /// <summary>
        /// 添加评论
        /// </summary>
        /// <param name="Model"></param>
        /// <returns></returns>
        public FormatJsonResult AddReview(ReviewViewModel Model)
        {
            // The session name overwrites any Username sent in Model. A missing session or an
            // unknown name returns a false status before anything is inserted.
            Model.Username = SessionHelper.Get("Username");
            mivoto_User user = _DbSession.UserFactory.GetEntity(x => x.U_username.Equals(Model.Username));
            if (user == null)//未登录或用户不存在
                return WebFormatJsonResult.WebJsonFormatStatus(false);
            // R_Pic copies the user's current picture, and the timestamp uses server local time.
            mivoto_review entity = new mivoto_review()
            {
                R_username = Model.Username,
                R_Pic = user.U_Pic,
                R_Content = Model.Content,
                R_datetime = DateTime.Now,
                Room_ID = Model.RoomID,
            };

            // Alarms are added only when the DAO reports success. The SaveChanges call below
            // applies to this service's session, not to the AlarmService instance.
            bool result = _reviewDao.Insert(entity);
            if (result)
                new AlarmService().AddAlarmInfo(Model);
            _DbSession.SaveChanges();

            return WebFormatJsonResult.WebJsonFormatStatus(result);
        }



        public void Dispose()
        {
           
        }
    }
}
