/*
 * Declares the BillPaymentStatus manager contract, which only inherits IBaseManager's members.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Accounting.Service
{
    public interface IBillPaymentStatusManager : IBaseManager<BillPaymentStatus>
    {
    }
}
