/*
 * Manager contract for Report entities, adding no members to IBaseManager.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Maintenance.Service
{
    public interface IReportManager : IBaseManager<Report>
    {
    }
}
