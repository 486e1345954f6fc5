/*
 * Contract for room membership. RoomController.JoinRoom returns the join result as it is.
 */
using TelmeVik.Helper.MVCHelper;
using TelmeVik.ViewModel.ViewPage;

namespace mivoto.IBLL
{
    /// <summary>
    /// 房间成员业务接口
    /// </summary>
    public interface IRoomInfoService
    {
        FormatJsonResult JoinRoom(RoomInfoViewModel Model);
    }
}
