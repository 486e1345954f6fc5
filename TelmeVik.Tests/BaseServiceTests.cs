/*
 * Exercises the generic service layer against a freshly rebuilt database, driving a type service
 * and checking the rows directly with SQL. The assertions pin the seed's four type rows, the
 * paging order and the false result of deleting a missing key.
 */
using System;
using System.Linq;
using TelmeVik.BLL;
using TelmeVik.Entity;
using Xunit;

namespace TelmeVik.Tests
{
    /// <summary>
    /// BaseService 通用数据访问
    /// </summary>
    public class BaseServiceTests
    {
        public BaseServiceTests()
        {
            // xUnit builds a new class instance for every test, so every test starts from the same
            // seed data.
            TestDatabase.Reset();
        }

        private static mivoto_Type NewType(string content)
        {
            return new mivoto_Type { T_Content = content, T_Type = "测试", T_cityID = 1, T_Check = true, T_Datetime = DateTime.Now };
        }

        [Fact]
        public void EveryBaseServiceCallChangesTheTable()
        {
            var service = new TypeService();
            var type = NewType("露营");
            Assert.True(service.Insert(type));
            // Passing requires the insert to be committed and the generated key copied back onto
            // the entity.
            Assert.Equal(1, TestDatabase.Scalar("SELECT COUNT(*) FROM mivoto_Type WHERE T_Content = '露营' AND T_ID = " + type.T_ID));

            type.T_Content = "登山";
            Assert.True(service.Update(type));
            Assert.Equal(1, TestDatabase.Scalar("SELECT COUNT(*) FROM mivoto_Type WHERE T_Content = '登山'"));

            // Five is the four seed type rows, all under city 1, plus the new row.
            Assert.Equal(5, service.GetEntitiesCount(x => x.T_cityID == 1));
            Assert.Equal("登山", service.GetEntitiesForPaging(1, 1, x => x.T_Content, "asc", x => x.T_Type == "测试").Single().T_Content);
            Assert.Equal(type.T_ID, new TypeService().GetEntity(x => x.T_Content == "登山").T_ID);

            Assert.True(service.Delete(type));
            Assert.Equal(0, TestDatabase.Scalar("SELECT COUNT(*) FROM mivoto_Type WHERE T_Content = '登山'"));

            var other = new TypeService();
            int id = other.GetEntity(x => x.T_Content == "美食").T_ID;
            // The boxed int picks the Delete(object) overload, which deletes by key rather than by
            // entity.
            Assert.True(new TypeService().Delete((object)id));
            Assert.Equal(0, TestDatabase.Scalar("SELECT COUNT(*) FROM mivoto_Type WHERE T_ID = " + id));
            // Four seed rows plus one inserted, minus the two deleted, leaves three.
            Assert.Equal(3, new TypeService().GetEntities(x => true).Count());
        }

        [Fact]
        public void PagingOrdersByTheKeyAndEndsWithAShortPage()
        {
            var service = new TypeService();
            foreach (var content in new[] { "c", "a", "e", "b", "d" })
                service.Insert(NewType(content));

            Func<mivoto_Type, bool> tests = x => x.T_Type == "测试";
            // The five inserted contents sort to a..e; size-3 pages give a,b,c then d,e, and page
            // 3 starts past the end so it is empty.
            Assert.Equal(new[] { "a", "b", "c" }, service.GetEntitiesForPaging(1, 3, x => x.T_Content, "asc", tests).Select(x => x.T_Content));
            Assert.Equal(new[] { "d", "e" }, service.GetEntitiesForPaging(2, 3, x => x.T_Content, "asc", tests).Select(x => x.T_Content));
            Assert.Equal(new[] { "e", "d" }, service.GetEntitiesForPaging(1, 2, x => x.T_Content, "desc", tests).Select(x => x.T_Content));
            Assert.Empty(service.GetEntitiesForPaging(3, 3, x => x.T_Content, "asc", tests));
        }

        [Fact]
        public void DeleteByMissingIdGivesFalse()
        {
            Assert.False(new TypeService().Delete((object)999));
            // A failed key lookup must leave all four seed rows in place.
            Assert.Equal(4, TestDatabase.Scalar("SELECT COUNT(*) FROM mivoto_Type"));
        }
    }
}
