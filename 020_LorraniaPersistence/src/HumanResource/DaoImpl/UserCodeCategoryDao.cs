/*
 * Deletes a UserCodeCategory along with the UserCodeItem rows that reference it, building on the
 * generic base DAO for everything else. The constructor installs empty load options. Delete first
 * removes the child items through the scope's data context, then calls the base delete inside the
 * same LorraniaTransaction. It calls Complete only after both steps return.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lorrania.Persistence.HumanResource.Dao;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using System.Data.Linq;
using System.Transactions;

namespace Lorrania.Persistence.HumanResource.DaoImpl
{
    /// <summary>
    /// UserCodeCategoryDao object to serve Context data for UserCodeCategory.
    /// </summary>
    public class UserCodeCategoryDao : BaseDao<UserCodeCategory>, IUserCodeCategoryDao
    {

        #region CONSTRUCTORS

        public UserCodeCategoryDao()
            : base()
        {
            // Passing null gives options with no LoadWith rules, so reads through this DAO fetch
            // no related rows eagerly.
            LoadOptions = SetupLoadOptions(null);
        }

        #endregion CONSTRUCTORS

        #region SETUP METHODS

        /// <summary>
        /// The argument is ignored; each call returns a new, empty DataLoadOptions.
        /// </summary>
        public DataLoadOptions SetupLoadOptions(UserCodeCategoryDataLoadOptions loadOptions)
        {
            DataLoadOptions loadOptionsReturn = new DataLoadOptions();
            return loadOptionsReturn;
        }

        #endregion SETUP METHODS

        #region CRUD METHODS

        //
        //  Overriden Methods for CRUD
        //

        /// <summary>
        /// Delete UserCodeCategory.  Delete the UserCodeItems connected to this UserCodeCategory first.
        /// </summary>
        /// <param name="userCodeCategory"></param>
        /// <returns></returns>
        public override string Delete(UserCodeCategory userCodeCategory)
        {
            string errorMessage = String.Empty;
            using (LorraniaTransaction scope = new LorraniaTransaction())
            {
                using (LorraniaDataContext dataContext = scope.DataContext)
                {
                    // Child items are matched by foreign key against the category's primary key;
                    // if none match, the list is empty and DeleteAllOnSubmit deletes nothing.
                    List<UserCodeItem> userCodeItemsTemp = dataContext.UserCodeItems.Where(uci => uci.UserCodeCategoryFK == userCodeCategory.UserCodeCategoryPK).ToList();
                    dataContext.UserCodeItems.DeleteAllOnSubmit(userCodeItemsTemp);
                    // The items are submitted before base.Delete runs, so no item still points at
                    // the category when it is removed.
                    dataContext.SubmitChanges();
                }
                base.Delete(userCodeCategory);
                // Complete is reached only if both deletes return without throwing; an exception
                // skips it.
                scope.Complete();
            }
            // errorMessage is never assigned after initialisation, so this always returns an empty
            // string and failures surface as exceptions.
            return errorMessage;
        }

        #endregion CRUD METHODS
    }
}
