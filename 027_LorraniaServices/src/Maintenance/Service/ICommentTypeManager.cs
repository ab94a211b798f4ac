/*
 * Gives CommentType a manager type; its members all come from IBaseManager<CommentType>.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Maintenance.Service
{
    public interface ICommentTypeManager : IBaseManager<CommentType>
    {
    }
}
