/*
 * Handles login, registration and logout, keeping the login name in the session and, when chosen,
 * in cookies. Login and registration both first use up the one-time captcha from the session, then
 * query users through _userDao. Passwords are stored as a base64 salt and a base64 PBKDF2-SHA256
 * hash joined by a colon: HashPwd builds that string and CheckPwd rebuilds it with the stored salt
 * to compare. SetCurrentDao must run before use so that _userDao is bound.
 */
using System;
using System.Web;
using mivoto.IBLL;
using TelmeVik.Entity;
using System.Linq.Expressions;
using System.Security.Cryptography;
using TelmeVik.IDao;
using TelmeVik.ViewModel.ViewPage;
using TelmeVik.Helper.PageHelper;
using TelmeVik.Helper.MVCHelper;
using TelmeVik.Helper.WebHelper;

namespace TelmeVik.BLL
{
    public class UserService:BaseService<mivoto_User>,IUserService
    {
        private IUserDao _userDao;
        public override void SetCurrentDao()
        {
            _userDao = _DbSession.UserFactory;
            this.CurrentDao = _userDao;
        }

        /// <summary>
        /// 检查用户登录
        /// </summary>
        /// <param name="Model"></param>
        /// <returns></returns>
        public FormatJsonResult CheckUserStatus(UserViewModel Model)
        {
            //转换用户名获得密码
            string UserName = Model.Username.Trim();
            // The trimmed name and password are used for the lookup, while the cookies and session
            // below store the untrimmed Model.Username.
            string Pwd = Model.Pwd.Trim();
            //先检查验证码
            if (!CheckCodeOnce(Model.Code))
            {
                // A wrong code fails before any user lookup; the code is already used up, so a
                // retry needs a new one.
                return WebFormatJsonResult.WebJsonFormatStatus(false, UserStatus.InvaildCode);
            }
            else
            {
                // A user matches only when the name is equal and the password, hashed again with
                // that user's salt, gives the stored salt:hash.
                var user = _userDao.GetEntity(x => x.U_username.Equals(UserName) && CheckPwd(Pwd, x.U_password));
                bool State = user != null;
                if (State)
                {
                    //检查用户COOKIE
                    string RUser = CookieHelper.GetCookieValue("RememberUser");//记住用户
                    var CheckCookie = CookieHelper.GetCookieValue("Username");//用户自动登陆
                    // Cookies are written only when no auto-login cookie exists yet; an existing
                    // one is left as it is.
                    if (CheckCookie == "")
                    {
                        // The remembered name is written again when it is missing or differs from
                        // the name logging in, and it is kept for 30 days.
                        if (Model.RemeberUsername && (RUser == "" || RUser != UserName))
                            CookieHelper.SetCookie("RememberUser", Model.Username, DateTime.Now.AddDays(30));//记住用户名
                        if (Model.UserStatus)//自动登录状态
                            CookieHelper.SetCookie("Username", Model.Username, DateTime.Now.AddDays(30));//限制客户端和服务器COOKIE过期时间
                        else
                            CookieHelper.SetCookie("Username", Model.Username);//未勾选自动登录
                    }
                    // The session entry is set on every successful login, whether or not the
                    // cookies changed.
                    SessionHelper.Add("Username", Model.Username);
                }
                // The same UserStatus.Sucess is passed for both outcomes, so only State separates
                // a failed match from a success.
                return WebFormatJsonResult.WebJsonFormatStatus(State, UserStatus.Sucess);
            }
        }


        /// <summary>
        /// 添加用户
        /// </summary>
        /// <param name="Model"></param>
        public FormatJsonResult AddUser(UserViewModel Model)
        {
            // The captcha is used up before the duplicate-name check, so every failed attempt
            // needs a new code.
            if (!CheckCodeOnce(Model.CheckCode))
            {
                return WebFormatJsonResult.WebJsonFormatStatus(false, UserStatus.InvaildCode);
            }
            else if (_userDao.GetEntity(x => x.U_username.Equals(Model.Username)) != null)
            {
                return WebFormatJsonResult.WebJsonFormatStatus(false, UserStatus.UserExist);
            }
            else
            {
                // Model.city is split on '-' and the pieces are passed to
                // CityService.ConvertProvince to get the stored city.
                string[] Province = Model.city.Split('-');
                mivoto_User user = new mivoto_User();
                user.U_username = Model.Username;
                // A null salt makes HashPwd create a fresh random salt for this user.
                user.U_password = HashPwd(Model.Pwd, null);
                user.U_nickname = Model.Nickname;
                user.U_qq = Model.qq;
                user.U_wx = Model.wx;
                user.U_tel = Model.tel;
                user.U_city = new CityService().ConvertProvince(Province);
                user.U_datetime = DateTime.Now;
                user.U_Pic = @"\images\user.jpg";
                user.U_Job = Model.Job;
                user.U_Sex = Model.Sex;
                bool state = _userDao.Insert(user);
                _DbSession.SaveChanges();
                return WebFormatJsonResult.WebJsonFormatStatus(state, SysOperate.Add);
            }
        }

        /// <summary>
        /// 退出登陆
        /// </summary>
        public void QuitLogin()
        {
            //清除COOKIE
            CookieHelper.ClearCookie("Username");//清除服务器COOKIE
            // The RememberUser cookie is not cleared, so the remembered name survives logout while
            // auto-login and the session do not.
            SessionHelper.Del("Username");
        }

        /// <summary>
        /// 校验验证码，验证码只能使用一次
        /// </summary>
        private static bool CheckCodeOnce(string Code)
        {
            string CheckCode = SessionHelper.Get("CheckCode");
            // The stored code is deleted before the comparison, so each code can be checked only
            // once, even when it is wrong.
            SessionHelper.Del("CheckCode");
            // The comparison ignores letter case, so 'ab3k' matches 'AB3K'; when no code is
            // stored, the check always fails.
            return CheckCode != null && CheckCode.ToUpper() == Code.ToUpper();
        }

        /// <summary>
        /// 密码加盐哈希（PBKDF2-SHA256），存为"盐:哈希"；Salt为null时生成新盐
        /// </summary>
        private static string HashPwd(string Pwd, byte[] Salt)
        {
            if (Salt == null)
            {
                // A new salt is 16 bytes from a cryptographic random generator.
                Salt = new byte[16];
                using (var rng = RandomNumberGenerator.Create())
                    rng.GetBytes(Salt);
            }
            // PBKDF2-SHA256 with 10000 iterations gives a 32-byte hash, and the result is
            // base64(salt):base64(hash).
            using (var pbkdf2 = new Rfc2898DeriveBytes(Pwd, Salt, 10000, HashAlgorithmName.SHA256))
                return Convert.ToBase64String(Salt) + ":" + Convert.ToBase64String(pbkdf2.GetBytes(32));
        }

        /// <summary>
        /// 校验密码与存储的"盐:哈希"
        /// </summary>
        private static bool CheckPwd(string Pwd, string Stored)
        {
            // A null stored value becomes empty so that it fails the two-part check; base64 has no
            // colon, so a valid value always splits into exactly two parts.
            string[] Parts = (Stored ?? "").Split(':');
            // The salt part is decoded, the password is hashed again with it, and the whole
            // rebuilt string must equal the stored one.
            return Parts.Length == 2 && HashPwd(Pwd, Convert.FromBase64String(Parts[0])) == Stored;
        }

    }
}
