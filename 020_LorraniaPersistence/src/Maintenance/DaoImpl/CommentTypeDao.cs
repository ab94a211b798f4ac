/*
 * Data access object for CommentType, built on BaseDao; the constructor sets LoadOptions from
 * SetupLoadOptions called with null.
 */
namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    using System.Data.Linq;
    using Lorrania.BusinessObjects;
    using Lorrania.Persistence.Maintenance.Dao;
    
    public class CommentTypeDao : BaseDao<CommentType>, ICommentTypeDao
    {
        public CommentTypeDao()
        {
            LoadOptions = SetupLoadOptions(null);
        }
    }
}
