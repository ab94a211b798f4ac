/*
 * Serves item numbers through a DAO from the DaoFactory singleton. One custom method passes an
 * ItemNumberDataLoadOptions to the DAO and returns the LINQ to SQL DataLoadOptions built from it.
 */
using Lorrania.Services.Maintenance.Service;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.Persistence;
using Lorrania.BusinessObjects;
using System.Data.Linq;
using Lorrania.BusinessObjects.LoadOptions;
namespace Lorrania.Services.Maintenance.ServiceImpl
{
    public class ItemNumberManager : BaseManager<ItemNumber>, IItemNumberManager
    {
        public ItemNumberManager()
        {
            Dao = DaoFactory.GetInstance().GetDao<IItemNumberDao>();
        }

        #region Common Methods
        #endregion

        /* Custom Methods ...*/
        public DataLoadOptions SetupLoadOptions(ItemNumberDataLoadOptions loadOptions)
        {
            // The cast depends on Dao still holding the IItemNumberDao set in the constructor.
            IItemNumberDao dao = (IItemNumberDao)Dao;
            return dao.SetupLoadOptions(loadOptions);
        }
    }
}
