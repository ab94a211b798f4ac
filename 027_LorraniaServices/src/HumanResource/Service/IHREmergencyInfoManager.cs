/*
 * Gives HREmergencyInfo a manager type, adding no members beyond IBaseManager<HREmergencyInfo>.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Services.HumanResource.Service
{
    public interface IHREmergencyInfoManager : IBaseManager<HREmergencyInfo>
    {
    }
}
