/*
 * Holds login and registration messages; callers and tests compare results against these
 * constants.
 */
namespace TelmeVik.Helper.PageHelper
{
    /// <summary>
    /// 用户登录提示
    /// </summary>
    public static class UserStatus
    {
        public const string InvaildCode = "验证码错误";
        public const string Sucess = "登录成功";
        public const string UserExist = "用户名已存在";
    }
}
