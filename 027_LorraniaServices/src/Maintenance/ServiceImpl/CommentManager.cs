using System;
using System.Collections.Generic;
using Lorrania.BusinessObjects;
using Lorrania.Persistence;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Persistence.Maintenance.Dao;


namespace Lorrania.Services.Maintenance.ServiceImpl
{
    /// <summary>
    /// This service handles all method invocations for Comment .
    /// </summary>
    public class CommentManager : BaseManager<Comment>, ICommentManager
    {
         /// <summary>
        /// This is an empty constructor that just inherits the base CTOR and sets the DAO.
        /// </summary> 
        public CommentManager() : base() 
        {
            this.Dao = DaoFactory.GetInstance().GetDao<ICommentDao>();
        }

        #region ICommentManager Methods

        /// <summary>
        /// Finds a list of Comments by Comment Type Id.
        /// </summary>
        /// <param name="commentTypeId">Comment Type Id to search by.</param>
        /// <returns>List of comments that match the passed in CommentTypeId.</returns>
        public List<Comment> FindByCommentTypeId(int commentTypeId)
        {
            ICommentDao dao = (ICommentDao)this.Dao;
            return dao.FindByCommentTypeId(commentTypeId);
        }

        /// <summary>
        /// Finds a list of Comments by Comment Type Id and an Id.
        /// </summary>
        /// <param name="commentTypeId">Comment Type Id to search with.</param>
        /// <param name="searchById">An Id to search by that is appropriate by the comment type id.</param>
        /// <returns>List of comments that match the passed in CommentTypeId and Id.</returns>
        public List<Comment> FindByCommentTypeIdAndId(int commentTypeId, string searchById)
        {
            ICommentDao dao = (ICommentDao)this.Dao;
            return dao.FindByCommentTypeIdAndId(commentTypeId, searchById);
        }
        #endregion ICommentManager Methods
    }
}
