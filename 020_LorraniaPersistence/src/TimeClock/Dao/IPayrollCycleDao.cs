/*
 * Declares the data access contract for PayrollCycle, inheriting IBaseDao unchanged.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.TimeClock.Dao
{
    public interface IPayrollCycleDao : IBaseDao<PayrollCycle>
    {
    }
}
