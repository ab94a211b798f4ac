/*
 * Typed DAO contract for HRBenefit, adding no members to IBaseDao.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.HumanResource.Dao
{
    public interface IHRBenefitDao : IBaseDao<HRBenefit>
    {
    }
}
