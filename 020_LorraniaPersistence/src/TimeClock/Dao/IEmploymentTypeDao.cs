/*
 * Declares the data access contract for EmploymentType, inheriting IBaseDao unchanged.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.TimeClock.Dao
{
    public interface IEmploymentTypeDao : IBaseDao<EmploymentType>
    {
    }
}
