/*
 * Hands out one DAO per table, all wrapping a single context created with the session, so changes
 * made through different DAOs are committed together by SaveChanges.
 */
using TelmeVik.Entity;
using TelmeVik.IDao;

namespace TelmeVik.EFDao
{
    /// <summary>
    /// EF数据会话：一个上下文供所有DAO共用
    /// </summary>
    public class DbSessionEFDao : IDbSession
    {
        private readonly telmevik_mivotoEntities _context = new telmevik_mivotoEntities();

        /// <summary>
        /// Each getter builds a new DAO object, but every one wraps the same context, so pending
        /// changes are kept between calls.
        /// </summary>
        public IAlarmDao AlarmFactory { get { return new AlarmEFDao(_context); } }
        public ICityDao CityFactory { get { return new CityEFDao(_context); } }
        public IReviewDao ReviewFactory { get { return new ReviewEFDao(_context); } }
        public IRoomDao RoomFactory { get { return new RoomEFDao(_context); } }
        public IRoomInfoDao RoomInfoFactory { get { return new RoomInfoEFDao(_context); } }
        public ITypeDao TypeFactory { get { return new TypeEFDao(_context); } }
        public IUserDao UserFactory { get { return new UserEFDao(_context); } }

        public int SaveChanges()
        {
            return _context.SaveChanges();
        }
    }
}
