/*
 * Manager for ItemCatalogCategory entities whose constructor binds the inherited Dao to
 * IItemCatalogCategoryDao. Its one query returns the categories found for an item ID.
 */
using System.Collections.Generic;

using Lorrania.Persistence;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.BusinessObjects;
using Lorrania.Services.Maintenance.Service;

namespace Lorrania.Services.Maintenance.ServiceImpl
{
    public class ItemCatalogCategoryManager : BaseManager<ItemCatalogCategory>,  IItemCatalogCategoryManager
    {

        #region IItemCatalogCategoryManager Members

        public ItemCatalogCategoryManager()
        {
            Dao = DaoFactory.GetInstance().GetDao<IItemCatalogCategoryDao>();
        }

        /// <summary>
        /// The null initial value is always replaced by the DAO result, so callers get exactly the
        /// list the DAO returns.
        /// </summary>
        public List<ItemCatalogCategory> FindByItemId(int id)
        {
            List<ItemCatalogCategory> objs = null;
            IItemCatalogCategoryDao dao = (IItemCatalogCategoryDao)Dao;
            objs = dao.FindByItemId(id);
            return objs;
        }

        #endregion

    }
}
