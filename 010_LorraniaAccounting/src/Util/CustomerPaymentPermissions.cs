/*
 * Holds the two security group module permissions for customer payments, one for unlocking and one
 * for posting, as settable properties.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Accounting.Util
{
/// <summary>
/// CustomerPaymentPermissions
/// </summary>
    public class CustomerPaymentPermissions
    {
        public SecurityGroupModulePermission CustomerPaymentUnlockCustomerPayment { get; set; }
        public SecurityGroupModulePermission CustomerPaymentPostCustomerPayment { get; set; }

    }
}
