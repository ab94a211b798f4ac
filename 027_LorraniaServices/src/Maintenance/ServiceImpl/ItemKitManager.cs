/*
 * Manager for ItemKit records. It keeps the DAO in both a private field and the inherited
 * _baseDao, and answers FindByItemId through that DAO.
 */
using System.Collections.Generic;
using Lorrania.BusinessObjects;
using Lorrania.Persistence;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.Persistence.Maintenance.DaoImpl;
using Lorrania.Services.Maintenance.Service;


namespace Lorrania.Services.Maintenance.ServiceImpl
{
    public class ItemKitManager : BaseManager<ItemKit>, IItemKitManager
    {
        private ItemKitDao _dao;

        public ItemKitManager()
        {
            // The factory result is cast to the concrete ItemKitDao rather than the interface, so
            // any other IItemKitDao implementation throws InvalidCastException here.
            _dao = (ItemKitDao)DaoFactory.GetInstance().GetDao<IItemKitDao>();
            this._baseDao = _dao;
        }

        public List<ItemKit> FindByItemId(int id)
        {
            // This reads the inherited Dao member, not the _dao field, and casts it to the
            // concrete type.
            ItemKitDao dao = (ItemKitDao)Dao;
            return dao.FindByItemId(id);
        }
    }
}
