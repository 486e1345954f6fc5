/*
 * Adds rooms and members through the browser and reads them back through the room controller,
 * checking filters by type and area, room details and single membership on repeated joins.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeVik.Helper.MVCHelper;
using TelmeVik.Helper.PageHelper;
using TelmeVik.ViewModel.ViewPage;
using TelmeVik.Web.Controllers;
using Xunit;

namespace TelmeVik.Tests
{
    public class RoomControllerTests
    {
        private readonly Browser _browser = new Browser();

        public RoomControllerTests()
        {
            TestDatabase.Reset();
        }

        private IEnumerable<string> RoomNames(string type, string area)
        {
            // Uses city 0 with the given type and area, and returns room names in the order the
            // controller lists them.
            return Browser.Data<IEnumerable<RoomViewModel>>(_browser.Open<RoomController>().GetRoomData(0, type, area)).Select(x => x.RoomName);
        }

        [Fact]
        public void AddedRoomsShowByCityTypeAndArea()
        {
            Assert.True(_browser.AddRoom("r1", "户外", "长城"));
            Assert.True(_browser.AddRoom("r2", "美食", "故宫"));
            // Both 全部 and null mean no filter here: 全部/全部 lists both rooms, 美食/null only r2,
            // null/长城 only r1.
            Assert.Equal(new[] { "r1", "r2" }, RoomNames("全部", "全部"));
            Assert.Equal(new[] { "r2" }, RoomNames("美食", null));
            Assert.Equal(new[] { "r1" }, RoomNames(null, "长城"));

            // Room 2 was added with City=1 and type 美食; the test expects city name 北京, type ID 2
            // and the picture path shown.
            var room = Browser.Data<RoomViewModel>(_browser.Open<RoomController>().GetRoomEntity(2));
            Assert.Equal("北京", room.RoomCity);
            Assert.Equal(2, room.TypeID);
            Assert.Equal(@"\images\item-1.jpg", room.Pic);
        }

        [Fact]
        public void JoiningTwiceKeepsOneMember()
        {
            _browser.AddRoom("r1");
            _browser.Register("alice");
            _browser.LogIn("alice");
            var first = (FormatJsonResult)_browser.Open<RoomController>("RoomID=1").JoinRoom();
            var second = (FormatJsonResult)_browser.Open<RoomController>("RoomID=1").JoinRoom();
            Assert.True(first.Status);
            // The second join fails with the JoinYes message, and the member list and Total stay
            // at one.
            Assert.False(second.Status);
            Assert.Equal(SysOperate.JoinYes, second.Message);

            var members = Browser.Data<IEnumerable<UserViewModel>>(_browser.Open<RoomController>().GetRoomUserList(1, 20));
            Assert.Equal("alice", members.Single().Username);
            Assert.Equal(1, Browser.Data<RoomViewModel>(_browser.Open<RoomController>().GetRoomEntity(1)).Total);
        }
    }
}
