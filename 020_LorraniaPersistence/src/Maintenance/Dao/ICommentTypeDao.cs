/*
 * Typed DAO contract for CommentType, adding no members to IBaseDao.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.Maintenance.Dao
{
    public interface ICommentTypeDao : IBaseDao<CommentType>
    {
    }
}
