/*
 * Manager contract for QualityLevel entities, adding no members to IBaseManager.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Maintenance.Service
{
    public interface IQualityLevelManager : IBaseManager<QualityLevel>
    {
    }
}
