/*
 * Manager contract for TrackingComment entities, adding no members to IBaseManager.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Maintenance.Service
{
    public interface ITrackingCommentManager : IBaseManager<TrackingComment>
    {
    }
}
