/*
 * Two flags for loading an account group's accounts and its child groups; both start false.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
    public class AccountGroupDataLoadOptions : BaseDataLoadOptions<AccountGroup>
    {
        #region Boolean Properties
        public bool AccountLoadWithAccountGroup { get; set; }
        public bool ChildAccountGroupLoadWithAccountGroup { get; set; }
        #endregion
    }
}
