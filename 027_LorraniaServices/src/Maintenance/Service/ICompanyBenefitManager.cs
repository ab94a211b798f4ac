/*
 * Gives CompanyBenefit a manager type, adding no members beyond IBaseManager<CompanyBenefit>.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Maintenance.Service
{
    public interface ICompanyBenefitManager : IBaseManager<CompanyBenefit>
    {
    }
}
