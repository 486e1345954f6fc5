/*
 * Drives rooms, users, reviews and alarms through one browser to check that a member's review
 * lands on the right room and raises an alarm, and that visitors without a login are refused.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeVik.ViewModel.ViewPage;
using TelmeVik.Web.Controllers;
using Xunit;

namespace TelmeVik.Tests
{
    public class ReviewControllerTests
    {
        private readonly Browser _browser = new Browser();

        public ReviewControllerTests()
        {
            TestDatabase.Reset();
        }

        [Fact]
        public void ReviewReachesTheRoomAndAlertsItsMembers()
        {
            _browser.AddRoom("r1");
            _browser.AddRoom("r2");
            _browser.Register("alice");
            _browser.LogIn("alice");
            // alice logs in and joins room 2 before reviewing it; the shared session carries her
            // name into the later requests.
            _browser.Open<RoomController>("RoomID=2").JoinRoom();

            Assert.True(Browser.Status(_browser.Open<ReviewController>("RoomID=2&Content=很好").AddReview()));

            var review = Browser.Data<IEnumerable<ReviewViewModel>>(_browser.Open<ReviewController>().GetRoomReview(2)).Single();
            Assert.Equal(2, review.RoomID);
            Assert.Equal("alice", review.Username);
            // Room 1 has no reviews, so the filter by room ID is checked too.
            Assert.Empty(Browser.Data<IEnumerable<ReviewViewModel>>(_browser.Open<ReviewController>().GetRoomReview(1)));

            var alarm = Browser.Data<IEnumerable<AlarmViewModel>>(_browser.Open<AlarmController>().GetIsReadInfo()).Single();
            Assert.Equal(2, alarm.RoomID);
        }

        [Fact]
        public void WithoutALoginTheUserJobsRefuse()
        {
            _browser.AddRoom("r1");
            // With no login name in the session, both actions report a false status.
            Assert.False(Browser.Status(_browser.Open<ReviewController>("RoomID=1&Content=x").AddReview()));
            Assert.False(Browser.Status(_browser.Open<RoomController>("RoomID=1").JoinRoom()));
            Assert.Empty(Browser.Data<IEnumerable<AlarmViewModel>>(_browser.Open<AlarmController>().GetIsReadInfo()));
            // Checked in SQL so a refused review cannot have been written anyway.
            Assert.Equal(0, TestDatabase.Scalar("SELECT COUNT(*) FROM mivoto_review"));
        }
    }
}
