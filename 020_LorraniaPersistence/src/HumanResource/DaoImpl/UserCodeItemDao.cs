/*
 * Reads UserCodeItem rows, by default together with their UserCodeCategory. The constructor stores
 * the result of SetupLoadOptions(null) in the base LoadOptions, which eager-loads the category.
 * Both FindByUserCodeCategory overloads open their own LorraniaDataContext with tracking turned
 * off and apply those stored options. They materialise the result before the context is disposed.
 */
using System.Collections.Generic;
using System.Linq;
using Lorrania.Persistence.HumanResource.Dao;
using Lorrania.BusinessObjects;
using System.Transactions;
using System.Data.Linq;
using Lorrania.BusinessObjects.LoadOptions;

namespace Lorrania.Persistence.HumanResource.DaoImpl
{
    /// <summary>
    /// UserCodeItemDao object for working with UserCodeItem Context data.
    /// </summary>
    public class UserCodeItemDao : BaseDao<UserCodeItem>, IUserCodeItemDao
    {
        public UserCodeItemDao()
            : base()
        {
            LoadOptions = SetupLoadOptions(null);
        }

        /// <summary>
        /// A null argument means the defaults, which load the category with each item. A non-null
        /// argument loads it only when UserCodeCategoryLoadWithUserCodeItem is true and otherwise
        /// adds no LoadWith rule.
        /// </summary>
        public DataLoadOptions SetupLoadOptions(UserCodeItemDataLoadOptions loadOptions)
        {
            DataLoadOptions loadOptionsReturn = new DataLoadOptions();
            if (loadOptions != null)
            {
                if (loadOptions.UserCodeCategoryLoadWithUserCodeItem == true)
                {
                    loadOptionsReturn.LoadWith<UserCodeItem>(userCodeItem1 => userCodeItem1.UserCodeCategory);
                }
            }
            else
            {
                loadOptionsReturn.LoadWith<UserCodeItem>(userCodeItem1 => userCodeItem1.UserCodeCategory);
            }
            return loadOptionsReturn;
        }

        /// <summary>
        /// Filters on the foreign key column; when no item matches, the result is an empty list
        /// rather than null.
        /// </summary>
        public List<UserCodeItem> FindByUserCodeCategory(int userCodeCategoryID)
        {
            List<UserCodeItem> ciReturn = null;
            using (LorraniaDataContext dataContext = new LorraniaDataContext())
            {
                dataContext.ObjectTrackingEnabled = false; // Read-only performance improves with this
                dataContext.LoadOptions = base.LoadOptions;
                // ToList runs the query while the context is still open; the Select is an identity
                // projection.
                ciReturn = dataContext.UserCodeItems.Where(userCodeItem1 => userCodeItem1.UserCodeCategoryFK == userCodeCategoryID).Select(userCodeItem => userCodeItem).ToList();
            }
            return ciReturn;
        }

        public List<UserCodeItem> FindByUserCodeCategory(string code)
        {
            List<UserCodeItem> ciReturn = null;
            using (LorraniaDataContext dataContext = new LorraniaDataContext())
            {
                dataContext.ObjectTrackingEnabled = false; // Read-only performance improves with this
                dataContext.LoadOptions = LoadOptions;
                // Matches through the category navigation on its Code rather than its key, so
                // items from every category with that Code are returned together.
                ciReturn = dataContext.UserCodeItems.Where(uci => uci.UserCodeCategory.Code == code).ToList();
            }
            return ciReturn;
        }
    }
}
