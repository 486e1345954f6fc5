/*
 * Holds user account data for forms and views. The HttpContextBase constructor reads login and
 * registration fields from the request, ToViewModel copies one mivoto_User row, and
 * ToViewModelList converts a list of rows by calling ToViewModel for each. The two paths fill
 * different members: only the request path sets Code, CheckCode, UserStatus and RemeberUsername,
 * only the entity path sets ID, HeadPic and Datetimes, and neither sets Province.
 */
using System.Collections.Generic;
using TelmeVik.Helper.Tools;

namespace TelmeVik.ViewModel.ViewPage
{
    /// <summary>
    /// UserVM
    /// </summary>
    public class UserViewModel : BaseViewModel
    {
        #region
        /// <summary>
        /// 用户名
        /// </summary>
        public string Username { get; set; }

        /// <summary>
        /// 密码
        /// </summary>
        public string Pwd { get; set; }

        /// <summary>
        /// 头像
        /// </summary>
        public string HeadPic { get; set; }

        /// <summary>
        /// 昵称
        /// </summary>
        public string Nickname { get; set; }

        /// <summary>
        /// QQ
        /// </summary>
        public string qq { get; set; }

        /// <summary>
        /// WX
        /// </summary>
        public string wx { get; set; }

        /// <summary>
        /// 电话号码
        /// </summary>
        public string tel { get; set; }

        /// <summary>
        /// City
        /// </summary>
        public string city { get; set; }

        /// <summary>
        /// 省
        /// </summary>
        public string Province { get; set; }

        /// <summary>
        /// 验证码精简版
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// 性别
        /// </summary>
        public string Sex { get; set; }

        /// <summary>
        /// 工作
        /// </summary>
        public string Job { get; set; }

        /// <summary>
        /// UserStatus
        /// </summary>
        public bool UserStatus { get; set; }

        /// <summary>
        /// 记住用户名
        /// </summary>
        public bool RemeberUsername { get; set; }
        #endregion

        //-------------------------------------------------------------------------------------------

        #region UserViewModel 构造函数
        /// <summary>
        /// UserViewModel 构造函数
        /// </summary>
        public UserViewModel() { }

        /// <summary>
        /// UserViewModel 构造函数
        /// </summary>
        /// <param name="Context">HttpContext对象</param>
        public UserViewModel(System.Web.HttpContextBase Context)
        {
            // Each string here is the raw request value, which is null when the key is absent.
            this.Username = Context.Request["Username"];
            this.Pwd = Context.Request["Pwd"];
            this.Nickname = Context.Request["Nickname"];
            this.qq = Context.Request["qq"];
            this.wx = Context.Request["wx"];
            this.tel = Context.Request["tel"];
            // city joins two request values with a hyphen, so Province "Hubei" and city "Wuhan"
            // give "Hubei-Wuhan". String concatenation treats null as empty, so when both values
            // are missing the result is "-". The Province property itself stays unset.
            this.city = Context.Request["Province"] + "-" + Context.Request["city"];
            this.Code = Context.Request["Code"];
            this.Job = Context.Request["Job"];
            this.Sex = Context.Request["Sex"];
            // Both flags are true only when the converted number is above zero, so "1" gives true
            // and "0" gives false.
            this.UserStatus = ConvertHelper.ObjToInt(Context.Request["UserStatus"]) > 0;
            this.RemeberUsername = ConvertHelper.ObjToInt(Context.Request["RemeberUsername"]) > 0;
            this.CheckCode = Context.Request["CheckCode"];
        }
        #endregion

        //-------------------------------------------------------------------------------------------

        #region ToViewModel
        /// <summary>
        /// 转化数据库对象到Model中
        /// </summary>
        /// <returns></returns>
        public static UserViewModel ToViewModel(TelmeVik.Entity.mivoto_User Entity)
        {
            // Datetimes takes U_datetime, so reading FormatDatetime throws
            // InvalidOperationException for a user whose U_datetime is null. UserStatus,
            // RemeberUsername, Code and CheckCode keep their defaults on this path.
            return new UserViewModel
            {
                ID = Entity.U_ID,
                Username = Entity.U_username,
                Pwd = Entity.U_password,
                HeadPic = Entity.U_Pic,
                Nickname = Entity.U_nickname,
                qq = Entity.U_qq,
                wx = Entity.U_wx,
                tel = Entity.U_tel,
                city = Entity.U_city,
                Sex = Entity.U_Sex,
                Job = Entity.U_Job,
                Datetimes = Entity.U_datetime
            };
        }

        /// <summary>
        /// 转化数据库对象集合到Model集合中
        /// </summary>
        /// <param name="Datas">数据对象</param>
        /// <returns></returns>
        public static IEnumerable<UserViewModel> ToViewModelList(List<TelmeVik.Entity.mivoto_User> Datas)
        {
            // The result is a fully built list, and an empty input list yields an empty result.
            List<UserViewModel> model = new List<UserViewModel>();
            foreach (var Entity in Datas)
            {
                model.Add(ToViewModel(Entity));
            }
            return model;
        }

        #endregion
    }
}
