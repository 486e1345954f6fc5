/*
 * Groups one DAO per table behind a session whose SaveChanges commits what all of them changed.
 */
namespace TelmeVik.IDao
{
    /// <summary>
    /// 数据会话：各表的DAO共用一个上下文，SaveChanges一次提交
    /// </summary>
    public interface IDbSession
    {
        IAlarmDao AlarmFactory { get; }
        ICityDao CityFactory { get; }
        IReviewDao ReviewFactory { get; }
        IRoomDao RoomFactory { get; }
        IRoomInfoDao RoomInfoFactory { get; }
        ITypeDao TypeFactory { get; }
        IUserDao UserFactory { get; }

        /// <summary>
        /// In the EF session this returns the count of entries written.
        /// </summary>
        int SaveChanges();
    }
}
