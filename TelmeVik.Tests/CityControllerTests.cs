/*
 * Checks the city controller's JSON against the seed data after a reset: top-level and child
 * cities, and per-type or per-area room counts built from rooms added through the browser.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeVik.ViewModel.ViewPage;
using TelmeVik.Web.Controllers;
using Xunit;

namespace TelmeVik.Tests
{
    public class CityControllerTests
    {
        private readonly Browser _browser = new Browser();

        public CityControllerTests()
        {
            TestDatabase.Reset();
        }

        private static Dictionary<string, int> Totals(System.Web.Mvc.ActionResult result)
        {
            // Maps each item's Content to its Total; duplicate Content values would make
            // ToDictionary throw.
            return Browser.Data<IEnumerable<CityInfoViewModel>>(result).ToDictionary(x => x.Content, x => x.Total);
        }

        [Fact]
        public void CitiesAndChildCities()
        {
            // ID 0 expects all four top-level cities, ID 2 only 广东, and the child query with ID=2
            // its two cities in this order.
            Assert.Equal(4, Browser.Data<IEnumerable<CityInfoViewModel>>(_browser.Open<CityController>().GetCities(0)).Count());
            Assert.Equal("广东", Browser.Data<IEnumerable<CityInfoViewModel>>(_browser.Open<CityController>().GetCities(2)).Single().CityName);
            var children = Browser.Data<IEnumerable<CityInfoViewModel>>(_browser.Open<CityController>("ID=2").GetChildCity());
            Assert.Equal(new[] { "广州", "深圳" }, children.Select(x => x.CityName));
        }

        [Fact]
        public void ClassCountsRoomsByTypeOrByArea()
        {
            _browser.AddRoom("r1", "户外", "长城");
            // Under 分类 the totals count rooms per type; with area 全部 the one 户外 room counts, with
            // 故宫 it does not.
            Assert.Equal(new Dictionary<string, int> { { "户外", 1 }, { "美食", 0 } }, Totals(_browser.Open<CityController>().GetClass("分类", 0, null, "全部")));
            Assert.Equal(0, Totals(_browser.Open<CityController>().GetClass("分类", 1, null, "故宫"))["户外"]);
            // Under 热门 the totals count rooms per area within the given class, so 长城 gets the room
            // only for class 户外.
            Assert.Equal(new Dictionary<string, int> { { "故宫", 0 }, { "长城", 1 } }, Totals(_browser.Open<CityController>().GetClass("热门", 1, "户外", null)));
            Assert.Equal(0, Totals(_browser.Open<CityController>().GetClass("热门", 1, "美食", null))["长城"]);
        }

        [Fact]
        public void TypesCountRoomsOfTheCity()
        {
            _browser.AddRoom("r1", "户外", "长城");
            Assert.Equal(1, Totals(_browser.Open<CityController>().GetTypes(1, "分类", "北京", "全部", "全部"))["户外"]);
            Assert.Equal(0, Totals(_browser.Open<CityController>().GetTypes(1, "分类", "广州", null, null))["户外"]);
            // GetContent(1) is expected to return four entries for city 1.
            Assert.Equal(4, Totals(_browser.Open<CityController>().GetContent(1)).Count);
        }
    }
}
