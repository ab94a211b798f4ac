/*
 * Gives HRBenefit a manager type, adding nothing beyond the inherited IBaseManager members.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Services.HumanResource.Service
{
    public interface IHRBenefitManager : IBaseManager<HRBenefit>
    {
    }
}
