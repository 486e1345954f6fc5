/*
 * Serves an image check code and passes registration, status checks and logout to the user
 * service. CheckCode saves the generated text in the session under CheckCode before drawing it, so
 * the session always holds the text of the image fetched most recently. AddUser and
 * CheckUserStatus build their model from HttpContext.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Web.Mvc;
using mivoto.IBLL;
using TelmeVik.BLL;
using TelmeVik.ViewModel.ViewPage;

namespace TelmeVik.Web.Controllers
{
    /// <summary>
    /// 用户：验证码、注册、登录、退出
    /// </summary>
    public class UserController : Controller
    {
        private readonly IUserService _userService = new UserService();
        /// <summary>
        /// One instance is shared by all requests, and Random is not thread-safe, so CheckCode
        /// locks on it while it picks characters.
        /// </summary>
        private static readonly Random _random = new Random();

        /// <summary>
        /// 生成四位验证码，存入Session["CheckCode"]，返回PNG图片
        /// </summary>
        public ActionResult CheckCode()
        {
            // There are 32 characters here, because I, O, 0 and 1 are left out. Four picks give
            // 32^4 = 1,048,576 possible codes.
            const string chars = "ABCDEFGHJKLMNPQRSTUVWXYZ23456789";
            char[] code = new char[4];
            lock (_random)
            {
                for (int i = 0; i < code.Length; i++)
                    code[i] = chars[_random.Next(chars.Length)];
            }
            Session["CheckCode"] = new string(code);
            using (var image = new Bitmap(80, 30))
            using (var graphics = Graphics.FromImage(image))
            using (var font = new Font("Arial", 16, FontStyle.Bold))
            using (var stream = new MemoryStream())
            {
                graphics.Clear(Color.White);
                graphics.DrawString(new string(code), font, Brushes.Black, 4, 2);
                image.Save(stream, ImageFormat.Png);
                // ToArray copies the PNG bytes out before the using blocks dispose the stream and
                // bitmap.
                return File(stream.ToArray(), "image/png");
            }
        }

        [HttpPost]
        public ActionResult AddUser()
        {
            return _userService.AddUser(new UserViewModel(HttpContext));
        }

        [HttpPost]
        public ActionResult CheckUserStatus()
        {
            return _userService.CheckUserStatus(new UserViewModel(HttpContext));
        }

        public ActionResult QuitLogin()
        {
            _userService.QuitLogin();
            return new EmptyResult();
        }
    }
}
