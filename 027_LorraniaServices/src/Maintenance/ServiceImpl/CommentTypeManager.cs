/*
 * Manages comment types; its only member, the constructor, puts the ICommentTypeDao from
 * DaoFactory into the inherited Dao property, so every operation it offers comes from BaseManager.
 */
using System.ServiceModel;

using Lorrania.BusinessObjects;
using Lorrania.Services.Maintenance.Service;

using ServiceImpl = Lorrania.Services.Maintenance.ServiceImpl;

using Lorrania.Persistence;
using Lorrania.Persistence.Maintenance.Dao;

namespace Lorrania.Services.Maintenance.ServiceImpl
{
    #region CommentType Manager
    public class CommentTypeManager : BaseManager<CommentType>, ICommentTypeManager
    {
        public CommentTypeManager()
        {
            this.Dao = DaoFactory.GetInstance().GetDao<ICommentTypeDao>();
        }
    }
    #endregion
}
