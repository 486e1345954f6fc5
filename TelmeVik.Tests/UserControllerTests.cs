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
            Assert.Equal(new byte[] { 0x89, 0x50, 0x4E, 0x47 }, image.FileContents.Take(4));
            Assert.Equal(4, ((string)_browser.Session["CheckCode"]).Length);
        }

        [Fact]
        public void RegisterStoresTheUserWithProvinceAndCityNames()
        {
            Assert.True(_browser.Register("alice"));
            Assert.Equal(1, TestDatabase.Scalar("SELECT COUNT(*) FROM mivoto_User WHERE U_username = 'alice' AND U_city = '广东广州'"));
        }

        [Fact]
        public void WrongCaptchaIsRefused()
        {
            _browser.CheckCode();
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
            Assert.False(_browser.LogIn("alice", "wrong"));
            Assert.Null(_browser.Session["Username"]);

            Assert.True(_browser.LogIn("alice"));
            Assert.Equal("alice", _browser.Session["Username"]);

            _browser.Open<UserController>().QuitLogin();
            Assert.Null(_browser.Session["Username"]);
            Assert.Equal("", System.Web.HttpContext.Current.Response.Cookies["Username"].Value);
        }
    }
}
