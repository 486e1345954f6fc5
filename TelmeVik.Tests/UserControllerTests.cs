/*
 * Tests the user controller's captcha, registration, login, logout and auto-login through the
 * browser, checking results, session values and cookies, and the stored users directly in SQL.
 */
using System.Linq;
using TelmeVik.Helper.MVCHelper;
using TelmeVik.Helper.PageHelper;
using TelmeVik.Web.Controllers;
using Xunit;

namespace TelmeVik.Tests
{
    public class UserControllerTests
    {
        private readonly Browser _browser = new Browser();

        public UserControllerTests()
        {
            TestDatabase.Reset();
        }

        [Fact]
        public void CheckCodeKeepsTheCodeAndDrawsAPng()
        {
            var image = (System.Web.Mvc.FileContentResult)_browser.Open<UserController>().CheckCode();
            Assert.Equal("image/png", image.ContentType);
            // Besides the content type, the file's leading bytes must match the expected image
            // header.
            Assert.Equal(new byte[] { 0x89, 0x50, 0x4E, 0x47 }, image.FileContents.Take(4));
            // The captcha text kept in the session is four characters long.
            Assert.Equal(4, ((string)_browser.Session["CheckCode"]).Length);
        }

        [Fact]
        public void RegisterStoresTheUserWithProvinceAndCityNames()
        {
            Assert.True(_browser.Register("alice"));
            // Province=2 and city=3 in the registration query are stored as the joined names 广东广州.
            Assert.Equal(1, TestDatabase.Scalar("SELECT COUNT(*) FROM mivoto_User WHERE U_username = 'alice' AND U_city = '广东广州'"));
            // No row may hold the plain password, so it must be transformed before storing.
            Assert.Equal(0, TestDatabase.Scalar("SELECT COUNT(*) FROM mivoto_User WHERE U_password = 'secret'"));

            var again = (FormatJsonResult)_browser.Open<UserController>("Username=alice&Pwd=other&Province=2&city=3&CheckCode=" + _browser.CheckCode()).AddUser();
            // A second registration with the same name reports UserExist and adds no row.
            Assert.Equal(UserStatus.UserExist, again.Message);
            Assert.Equal(1, TestDatabase.Scalar("SELECT COUNT(*) FROM mivoto_User"));
        }

        [Fact]
        public void WrongCaptchaIsRefused()
        {
            _browser.CheckCode();
            // A fresh captcha is stored first, so the refusal comes from the mismatch and not from
            // a missing code.
            var register = (FormatJsonResult)_browser.Open<UserController>("Username=bob&Pwd=p&Province=2&city=3&CheckCode=none").AddUser();
            Assert.False(register.Status);
            Assert.Equal(UserStatus.InvaildCode, register.Message);
            Assert.Equal(0, TestDatabase.Scalar("SELECT COUNT(*) FROM mivoto_User"));

            var login = (FormatJsonResult)_browser.Open<UserController>("Username=bob&Pwd=p&Code=none").CheckUserStatus();
            Assert.Equal(UserStatus.InvaildCode, login.Message);
        }

        [Fact]
        public void LogInWithTheRightPasswordSetsTheSessionAndQuitEndsIt()
        {
            _browser.Register("alice");
            // A wrong password leaves no login name in the session.
            Assert.False(_browser.LogIn("alice", "wrong"));
            Assert.Null(_browser.Session["Username"]);

            Assert.True(_browser.LogIn("alice"));
            Assert.Equal("alice", _browser.Session["Username"]);

            _browser.Open<UserController>().QuitLogin();
            Assert.Null(_browser.Session["Username"]);
            // Logout also overwrites the Username cookie with an empty value.
            Assert.Equal("", System.Web.HttpContext.Current.Response.Cookies["Username"].Value);
        }

        [Fact]
        public void CaptchaServesOneAttempt()
        {
            _browser.Register("alice");
            string code = _browser.CheckCode();
            Assert.True(Browser.Status(_browser.Open<UserController>("Username=alice&Pwd=secret&Code=" + code).CheckUserStatus()));
            // Reusing a code that already served one login is refused with InvaildCode.
            var reused = (FormatJsonResult)_browser.Open<UserController>("Username=alice&Pwd=secret&Code=" + code).CheckUserStatus();
            Assert.Equal(UserStatus.InvaildCode, reused.Message);
        }

        [Fact]
        public void AutoLoginKeepsTheCookieAndAnOldCookieStillSetsTheSession()
        {
            _browser.Register("alice");
            Assert.True(Browser.Status(_browser.Open<UserController>("Username=alice&Pwd=secret&UserStatus=1&Code=" + _browser.CheckCode()).CheckUserStatus()));
            // UserStatus=1 asks for auto-login, which is expected to keep the cookie for more than
            // 29 days.
            Assert.True(System.Web.HttpContext.Current.Response.Cookies["Username"].Expires > System.DateTime.Now.AddDays(29));

            // With the session name removed, only the request cookie can supply it.
            _browser.Session.Remove("Username");
            string code = _browser.CheckCode();
            var controller = _browser.Open<UserController>("Username=alice&Pwd=secret&Code=" + code);
            // Added after Open so it lands in the same request the controller is bound to, before
            // the action runs.
            System.Web.HttpContext.Current.Request.Cookies.Add(new System.Web.HttpCookie("Username", "alice"));
            Assert.True(Browser.Status(controller.CheckUserStatus()));
            Assert.Equal("alice", _browser.Session["Username"]);
        }
    }
}
