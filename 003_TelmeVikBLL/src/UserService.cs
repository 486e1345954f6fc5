using System;
using System.Web;
using mivoto.IBLL;
using TelmeVik.Entity;
using System.Linq.Expressions;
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
            string Pwd = Model.Pwd.Trim();
            //先检查验证码
            if (HttpContext.Current.Session["CheckCode"].ToString().ToUpper() != Model.Code.ToUpper())
            {
                return WebFormatJsonResult.WebJsonFormatStatus(false, UserStatus.InvaildCode);
            }
            else
            {
                var user = _userDao.GetEntity(x => x.U_username.Equals(UserName) && x.U_password.Equals(Pwd));
                bool State = user != null ? true : false;
                if (State)
                {
                    //检查用户COOKIE
                    string RUser = CookieHelper.GetCookieValue("RememberUser");//记住用户
                    var CheckCookie = CookieHelper.GetCookieValue("Username");//用户自动登陆
                    if (CheckCookie == "")
                    {
                        if (Model.RemeberUsername && (RUser == "" || RUser != UserName))
                            CookieHelper.SetCookie("RememberUser", Model.Username, DateTime.Now.AddDays(30));//记住用户名
                        if (Model.UserStatus == true)//自动登录状态
                            CookieHelper.SetCookie("Username", Model.Username.ToString(), DateTime.Now.AddDays(30));//限制客户端和服务器COOKIE过期时间
                        if (CheckCookie=="")
                            CookieHelper.SetCookie("Username", Model.Username);//都未勾选   
                        SessionHelper.Add("Username",CookieHelper.GetCookieValue("Username"));
                    }
                }
                return WebFormatJsonResult.WebJsonFormatStatus(State, UserStatus.Sucess);
            }
        }


        /// <summary>
        /// 添加用户
        /// </summary>
        /// <param name="Model"></param>
        public FormatJsonResult AddUser(UserViewModel Model)
        {
            if (HttpContext.Current.Session["CheckCode"].ToString().ToUpper() != Model.CheckCode.ToUpper())
            {
                return WebFormatJsonResult.WebJsonFormatStatus(false, UserStatus.InvaildCode);
            }
            else
            {
                string[] Province = Model.city.Split('-');
                mivoto_User user = new mivoto_User();
                user.U_username = Model.Username;
                user.U_password = Model.Pwd;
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
            SessionHelper.Del("Username");
        }

    }
}
