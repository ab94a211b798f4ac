/*
 * Manager contract for CustomerDepositStatus; every member comes from IBaseManager.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Accounting.Service
{
    public interface ICustomerDepositStatusManager : IBaseManager<CustomerDepositStatus>
    {
    }
}
