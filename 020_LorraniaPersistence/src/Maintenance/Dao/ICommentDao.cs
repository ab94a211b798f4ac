/*
 * Provides Comment queries by comment type. One of them is narrowed further by searchById, which
 * is passed as a string rather than an int.
 */
namespace Lorrania.Persistence.Maintenance.Dao
{
    using System.Collections.Generic;

    using Lorrania.BusinessObjects;
    
    public interface ICommentDao : IBaseDao<Comment>
    {
        List<Comment> FindByCommentTypeId(int commentTypeId);
        
        List<Comment> FindByCommentTypeIdAndId(int commentTypeId, string searchById);
    }
}
