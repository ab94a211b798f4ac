/*
 * Gives ApplicationType a manager type; its only members come from IBaseManager<ApplicationType>.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Maintenance.Service
{
    public interface IApplicationTypeManager : IBaseManager<ApplicationType>
    {
    }
}
