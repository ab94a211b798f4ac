/*
 * Gives HRAdditionalInfo a manager type, adding no members beyond IBaseManager<HRAdditionalInfo>.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Services.HumanResource.Service
{
    public interface IHRAdditionalInfoManager : IBaseManager<HRAdditionalInfo>
    {
    }
}
