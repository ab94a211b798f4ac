/*
 * Carries two SecurityGroupModulePermission values for customer deposits, one to unlock and one to
 * post.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Accounting.Util
{
    public class CustomerDepositPermissions
    {
        public SecurityGroupModulePermission CustomerDepositUnlockCustomerDeposit { get; set; }
        public SecurityGroupModulePermission CustomerDepositPostCustomerDeposit { get; set; }
    }
}
