/*
 * Reads Comment rows by comment type, optionally narrowed by a search key. Load options are built
 * once in the constructor. Each call then opens a fresh non-tracking context, applies those
 * options and materializes the list.
 */
using System.Collections.Generic;
using System.Linq;
using System.Data.Linq;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.Maintenance.Dao;

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    public class CommentDao : BaseDao<Comment>, ICommentDao
    {
        public CommentDao()
        {
            LoadOptions = SetupLoadOptions(null);
        }

        /// <summary>
        /// A null argument loads CommentType eagerly. Otherwise CommentType is loaded only if
        /// CommentTypeLoadWithComment is true.
        /// </summary>
        public DataLoadOptions SetupLoadOptions(CommentDataLoadOptions loadOptions)
        {
            var dlo = new DataLoadOptions();

            if (loadOptions != null)
            {
                if (loadOptions.CommentTypeLoadWithComment)
                {
                    dlo.LoadWith<Comment>(comment1 => comment1.CommentType);
                }
            }
            else
            {
                dlo.LoadWith<Comment>(State1 => State1.CommentType);
            }

            return dlo;
        }

        public List<Comment> FindByCommentTypeId(int commentTypeId)
        {
            List<Comment> result = null;

            using (var dataContext = new LorraniaDataContext())
            {
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = LoadOptions;

                // ToList runs the query inside the using block, because enumerating a deferred
                // query after the context is disposed would fail. No matches give an empty list,
                // not null.
                result = dataContext.Comments.Where(comment1 => comment1.CommentTypeFK == commentTypeId).Select(comment => comment).ToList();
            }

            return result;
        }

        public List<Comment> FindByCommentTypeIdAndId(int commentTypeId, string searchById)
        {
            List<Comment> result = null;

            using (var dataContext = new LorraniaDataContext())
            {
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = LoadOptions;

                // Both conditions must hold, and searchById must match the stored value exactly as
                // a string.
                result = dataContext.Comments.Where(comment1 => comment1.CommentTypeFK == commentTypeId && comment1.SearchById == searchById).Select(comment => comment).ToList();
            }

            return result;
        }
    }
}
