/*
 * Contract for reviews: lists the reviews of a room by id and adds one, answering with a
 * FormatJsonResult.
 */
using System.Collections.Generic;
using TelmeVik.Helper.MVCHelper;
using TelmeVik.ViewModel.ViewPage;

namespace mivoto.IBLL
{
    /// <summary>
    /// 评论业务接口
    /// </summary>
    public interface IReviewService
    {
        IEnumerable<ReviewViewModel> GetRoomReview(int ID);

        FormatJsonResult AddReview(ReviewViewModel Model);
    }
}
