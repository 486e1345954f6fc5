/*
 * Contract behind RoomController. Its defaults (0, null and 20) match the controller's, and
 * AddRoom's FormatJsonResult goes back to the client unchanged.
 */
using System.Collections.Generic;
using TelmeVik.Helper.MVCHelper;
using TelmeVik.ViewModel.ViewPage;

namespace mivoto.IBLL
{
    /// <summary>
    /// 房间业务接口
    /// </summary>
    public interface IRoomService
    {
        IEnumerable<RoomViewModel> GetRoomData(int CityID = 0, string Type = null, string Area = null);

        RoomViewModel GetRoomEntity(int ID);

        IEnumerable<UserViewModel> GetRoomUserList(int ID, int Count = 20);

        FormatJsonResult AddRoom(RoomViewModel Model);
    }
}
