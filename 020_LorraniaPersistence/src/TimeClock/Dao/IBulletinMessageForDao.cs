/*
 * Declares the data access contract for BulletinMessageFor, inheriting IBaseDao unchanged.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.TimeClock.Dao
{
    public interface IBulletinMessageForDao : IBaseDao<BulletinMessageFor>
    {
    }
}
