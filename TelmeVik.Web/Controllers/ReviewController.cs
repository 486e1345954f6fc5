/*
 * Serves a room's reviews as JSON and accepts new reviews by POST, building the review from the
 * current request.
 */
using System.Web.Mvc;
using mivoto.IBLL;
using TelmeVik.BLL;
using TelmeVik.ViewModel.ViewPage;

namespace TelmeVik.Web.Controllers
{
    /// <summary>
    /// 评论
    /// </summary>
    public class ReviewController : Controller
    {
        private readonly IReviewService _reviewService = new ReviewService();

        public ActionResult GetRoomReview(int ID)
        {
            return Json(_reviewService.GetRoomReview(ID), JsonRequestBehavior.AllowGet);
        }

        [HttpPost]
        public ActionResult AddReview()
        {
            // The service's result is returned unchanged; tests read it as a FormatJsonResult with
            // a status.
            return _reviewService.AddReview(new ReviewViewModel(HttpContext));
        }
    }
}
