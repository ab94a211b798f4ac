    /*
     * Payroll cycle manager whose constructor gets its DAO from the factory. It adds one overload
     * that passes payroll-specific load options to the DAO.
     */
    using Lorrania.Persistence;
    using Lorrania.BusinessObjects;
    using Lorrania.Persistence.TimeClock.Dao;
    using Lorrania.Services.TimeClock.Service;
    using Lorrania.BusinessObjects.LoadOptions;
    using System.Data.Linq;
    
namespace Lorrania.Services.TimeClock.ServiceImpl
{
    public class PayrollCycleManager : BaseManager<PayrollCycle>, IPayrollCycleManager
    {
        public PayrollCycleManager()
        {
            Dao = DaoFactory.GetInstance().GetDao<IPayrollCycleDao>();
        }

        /// <summary>
        /// Overloads rather than overrides the base method, because the parameter type differs.
        /// </summary>
        public DataLoadOptions SetupLoadOptions(PayrollCycleDataLoadOptions loadOptions)
        {
            return ((IPayrollCycleDao)Dao).SetupLoadOptions(loadOptions);
        }

    }

}
