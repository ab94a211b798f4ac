/*
 * Two flags for loading account groups, one with the account and one with child accounts; both
 * start false.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
    public class AccountDataLoadOptions : BaseDataLoadOptions<Account>
    {
        #region Boolean Properties
        public bool AccountGroupLoadWithAccount { get; set; }
        public bool AccountGroupLoadWithChildAccount { get; set; }
        #endregion

        #region Constructors
        public AccountDataLoadOptions() { }
        #endregion
    }
}
