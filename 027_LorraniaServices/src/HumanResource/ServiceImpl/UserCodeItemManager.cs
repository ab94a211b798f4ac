/*
 * Manager for UserCodeItem entities that finds items by category, either by numeric category ID or
 * by a UserCodeCategories enum value mapped to its category code string. The constructor binds Dao
 * from DaoFactory; SetupLoadOptions goes through the IUserCodeItemDao interface, while both
 * lookups cast Dao to the concrete UserCodeItemDao class.
 */
using System.Collections.Generic;
using System.Transactions;
using System.Data.Linq;

using Lorrania.Persistence;
using Lorrania.Persistence.HumanResource.Dao;
using Lorrania.BusinessObjects;
using Lorrania.Services.HumanResource.Service;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.HumanResource.DaoImpl;

namespace Lorrania.Services.HumanResource.ServiceImpl
{
    public class UserCodeItemManager : BaseManager<UserCodeItem>,  IUserCodeItemManager
    {

        #region IUserCodeItemManager Members

        public UserCodeItemManager() 
        {
            Dao = DaoFactory.GetInstance().GetDao<IUserCodeItemDao>();
        }

        public DataLoadOptions SetupLoadOptions(UserCodeItemDataLoadOptions loadOptions)
        {
            IUserCodeItemDao dao = (IUserCodeItemDao)Dao;
            DataLoadOptions dlo = dao.SetupLoadOptions(loadOptions);
            return dlo;
        }

        /// <summary>
        /// Casting to the concrete UserCodeItemDao rather than the interface means the factory must
        /// return that class, or this call throws InvalidCastException.
        /// </summary>
        public List<UserCodeItem> FindByUserCodeCategory(int userCodeCategoryID)
        {
            UserCodeItemDao dao = (UserCodeItemDao)Dao;
            return dao.FindByUserCodeCategory(userCodeCategoryID);
        }

        /// <summary>
        /// The enum is first turned into the string that EnumUtil yields for its
        /// CategoryCodeAttribute, and the DAO's string overload then searches by that code instead
        /// of by an ID.
        /// </summary>
        public List<UserCodeItem> FindByUserCodeCategory(BusinessObjects.Enums.UserCodeCategories category)
        {
            string categoryCode = BusinessObjects.Enums.EnumUtil.GetEnumAttributeValue(category,
                typeof(BusinessObjects.Enums.CategoryCodeAttribute));
            UserCodeItemDao dao = (UserCodeItemDao)Dao;
            return dao.FindByUserCodeCategory(categoryCode);
        } 

        #endregion
    }
}
