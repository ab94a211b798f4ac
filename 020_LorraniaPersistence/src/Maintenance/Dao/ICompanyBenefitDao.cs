/*
 * Typed DAO contract for CompanyBenefit, adding no members to IBaseDao.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.Maintenance.Dao
{
    public interface ICompanyBenefitDao : IBaseDao<CompanyBenefit>
    {
    }
}
