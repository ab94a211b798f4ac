/*
 * Item substitution manager that keeps two references to one DAO: the inherited base field and a
 * field typed as the concrete DAO class.
 */
using System.Collections.Generic;
using Lorrania.Persistence;
using Lorrania.BusinessObjects;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.Services.Maintenance.Service;
using System.Data.Linq;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.Maintenance.DaoImpl;

namespace Lorrania.Services.Maintenance.ServiceImpl
{
    public class ItemSubstitutionManager : BaseManager<ItemSubstitution>, IItemSubstitutionManager
    {
        private ItemSubstitutionDao _dao;

        public ItemSubstitutionManager()
        {
            // The cast to the concrete class throws InvalidCastException if the factory returns
            // another implementation of the interface.
            _dao = (ItemSubstitutionDao)DaoFactory.GetInstance().GetDao<IItemSubstitutionDao>();
            // Sets the base field directly rather than through the Dao setter, so base operations
            // and this class use the same object.
            _baseDao = _dao;
        }

        public List<ItemSubstitution> GetSubstitutesForItem(int itemPartNumber)
        {
            return ((ItemSubstitutionDao)Dao).GetSubstitutesForItem(itemPartNumber);
        }
    }

}
