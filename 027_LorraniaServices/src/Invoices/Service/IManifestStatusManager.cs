/*
 * Gives ManifestStatus a manager type; its members all come from IBaseManager<ManifestStatus>.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Invoices.Service
{
    public interface IManifestStatusManager : IBaseManager<ManifestStatus>
    {
    }
}
