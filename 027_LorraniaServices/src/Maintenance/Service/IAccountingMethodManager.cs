/*
 * Gives AccountingMethod a manager type, adding no members beyond IBaseManager<AccountingMethod>.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Maintenance.Service
{
    public interface IAccountingMethodManager : IBaseManager<AccountingMethod>
    {
    }
}
