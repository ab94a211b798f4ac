/*
 * Serves item types. The constructor sets the inherited Dao from the DaoFactory singleton, and no
 * further methods are declared.
 */
using Lorrania.Services.Maintenance.Service;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.Persistence;
using Lorrania.BusinessObjects;
using System.Data.Linq;
using Lorrania.BusinessObjects.LoadOptions;
namespace Lorrania.Services.Maintenance.ServiceImpl
{
    public class ItemTypeManager : BaseManager<ItemType>, IItemTypeManager
    {
        public ItemTypeManager()
        {
            Dao = DaoFactory.GetInstance().GetDao<IItemTypeDao>();
        }

        #region Common Methods
        #endregion

        /* Custom Methods ...*/
    }
}
