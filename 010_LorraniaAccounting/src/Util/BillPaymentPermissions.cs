/*
 * Holds two bill payment permissions, one for unlocking and one for posting a payment.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Accounting.Util
{
    public class BillPaymentPermissions
    {
        public SecurityGroupModulePermission BillPaymentUnlockBillPayment { get; set; }
        public SecurityGroupModulePermission BillPaymentPostBillPayment { get; set; }
    }
}
