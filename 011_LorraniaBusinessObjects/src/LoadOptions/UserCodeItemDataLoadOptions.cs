/*
 * Load options for UserCodeItem with one switch, false by default, for its UserCodeCategory.
 */
using CysaVio;

namespace Lorrania.BusinessObjects.LoadOptions
{
    public class UserCodeItemDataLoadOptions : BaseDataLoadOptions<UserCodeItem>
    {

        public bool UserCodeCategoryLoadWithUserCodeItem {get;set;}


    }
}
