/*
 * Contract behind UserController. QuitLogin returns nothing, so the controller answers with an
 * empty result.
 */
using TelmeVik.Helper.MVCHelper;
using TelmeVik.ViewModel.ViewPage;

namespace mivoto.IBLL
{
    /// <summary>
    /// 用户业务接口
    /// </summary>
    public interface IUserService
    {
        FormatJsonResult CheckUserStatus(UserViewModel Model);

        FormatJsonResult AddUser(UserViewModel Model);

        void QuitLogin();
    }
}
