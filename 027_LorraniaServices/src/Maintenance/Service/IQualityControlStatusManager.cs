/*
 * Manager contract for QualityControlStatus entities, adding no members to IBaseManager.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Maintenance.Service
{
    public interface IQualityControlStatusManager : IBaseManager<QualityControlStatus>
    {
    }
}
