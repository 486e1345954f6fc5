/*
 * Gives review rows the generic EF reads and writes over the passed context.
 */
using System.Data.Entity;
using TelmeVik.Entity;
using TelmeVik.IDao;

namespace TelmeVik.EFDao
{
    public class ReviewEFDao : BaseEFDao<mivoto_review>, IReviewDao
    {
        public ReviewEFDao(DbContext context) : base(context) { }
    }
}
