/*
 * Manager contract for PayrollCycle entities, adding no members to IBaseManager.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Services.TimeClock.Service
{
    public interface IPayrollCycleManager : IBaseManager<PayrollCycle>
    {
    }
}
