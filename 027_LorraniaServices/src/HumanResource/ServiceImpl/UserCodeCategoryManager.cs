/*
 * Manages user code categories and saves a category together with its item changes as one unit.
 * The constructor puts an IUserCodeCategoryDao from DaoFactory into Dao, and SetupLoadOptions
 * forwards to it. Save opens a LorraniaTransaction, writes the category, then saves and deletes
 * items through the UserCodeItemManager from ManagerFactory.
 */
using System.Collections.Generic;
using System.ServiceModel;
using System.Data.Linq;

using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Services.HumanResource.Service;

using ServiceImpl = Lorrania.Services.HumanResource.ServiceImpl;


using Lorrania.Persistence;
using Lorrania.Persistence.HumanResource.Dao;

namespace Lorrania.Services.HumanResource.ServiceImpl
{
    #region UserCodeCategory Manager
    public class UserCodeCategoryManager : BaseManager<UserCodeCategory>, IUserCodeCategoryManager
    {
        public UserCodeCategoryManager()
        {
            this.Dao = DaoFactory.GetInstance().GetDao<IUserCodeCategoryDao>();
        }
        #region DAO Methods

        public DataLoadOptions SetupLoadOptions(UserCodeCategoryDataLoadOptions loadOptions)
        {
            IUserCodeCategoryDao dao = (IUserCodeCategoryDao)this.Dao;
            return dao.SetupLoadOptions(loadOptions);
        }

        public string Save(UserCodeCategory category, List<UserCodeItem> userCodeItems, List<UserCodeItem> usercodeDeleteItems)
        {
            // Complete is reached only after the category and every item save and delete have
            // returned; an exception from any of them skips it and leaves the using block through
            // Dispose.
            using (LorraniaTransaction scope = new LorraniaTransaction())
            {
                this.Dao.Save(category);
                UserCodeItemManager userCodeItemManager = ((UserCodeItemManager)ManagerFactory.GetInstance().GetManager<IUserCodeItemManager>());
                // Both lists must be non-null, since foreach over null throws; an empty list just
                // skips its loop.
                foreach (UserCodeItem userCodeItem in userCodeItems)
                {
                    userCodeItemManager.Save(userCodeItem);
                }

                foreach (UserCodeItem userCodeItem in usercodeDeleteItems)
                {
                    userCodeItemManager.Delete(userCodeItem);
                }
                scope.Complete();
            }
            return "";
        }

        #endregion
    }
    #endregion
}
