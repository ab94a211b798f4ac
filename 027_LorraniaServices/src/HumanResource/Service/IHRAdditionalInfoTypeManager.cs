/*
 * Gives HRAdditionalInfoType a manager type; every member is inherited from IBaseManager.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Services.HumanResource.Service
{
    public interface IHRAdditionalInfoTypeManager : IBaseManager<HRAdditionalInfoType>
    {
    }
}
