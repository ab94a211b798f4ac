/*
 * Offers ItemClass data access through the IItemClassDao that the constructor places in the
 * inherited Dao.
 */
using System.Data.Linq;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.Persistence;

namespace Lorrania.Services.Maintenance.ServiceImpl
{
    public class ItemClassManager : BaseManager<ItemClass>, IItemClassManager
    {
        public ItemClassManager()
        {
            this.Dao = DaoFactory.GetInstance().GetDao<IItemClassDao>();
        }

        /// <summary>
        /// The DAO produces the LINQ to SQL DataLoadOptions from the ItemClassDataLoadOptions, and
        /// this method adds nothing to it.
        /// </summary>
        public System.Data.Linq.DataLoadOptions SetupLoadOptions(ItemClassDataLoadOptions loadOptions)
        {
            var dao = (IItemClassDao)this.Dao;
            return dao.SetupLoadOptions(loadOptions);
        }
    }
}
