/*
 * Declares the manager contract for BillPaymentCheckStatus, adding nothing to IBaseManager's
 * members.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Accounting.Service
{
    public interface IBillPaymentCheckStatusManager : IBaseManager<BillPaymentCheckStatus>
    {
    }
}
