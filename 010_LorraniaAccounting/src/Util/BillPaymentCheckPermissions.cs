/*
 * Holds the two security group module permissions for bill payment checks, one for unlocking and
 * one for posting, as settable properties.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Accounting.Util
{
/// <summary>
/// BillPaymentCheckPermissions
/// </summary>
    public class BillPaymentCheckPermissions
    {
        public SecurityGroupModulePermission BillPaymentCheckUnlockBillPaymentCheck { get; set; }
        public SecurityGroupModulePermission BillPaymentCheckPostBillPaymentCheck { get; set; }

    }
}
