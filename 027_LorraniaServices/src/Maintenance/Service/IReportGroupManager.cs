/*
 * Manager contract for ReportGroup entities, adding no members to IBaseManager.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Maintenance.Service
{
    public interface IReportGroupManager : IBaseManager<ReportGroup>
    {
    }
}
