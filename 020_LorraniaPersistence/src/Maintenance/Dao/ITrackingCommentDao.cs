/*
 * Typed DAO contract for TrackingComment, adding no members to IBaseDao.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.Maintenance.Dao
{
    public interface ITrackingCommentDao : IBaseDao<TrackingComment>
    {
    }
}
