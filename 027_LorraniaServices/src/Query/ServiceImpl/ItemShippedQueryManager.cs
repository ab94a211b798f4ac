/*
 * Serves shipped-item query rows through a DAO from the DaoFactory singleton. It adds one lookup
 * by sales order id, which the DAO answers.
 */
using System.Collections.Generic;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.Persistence;
using Lorrania.BusinessObjects;
using Lorrania.Persistence.Query.Dao;
using Lorrania.Services.Query.Service;

namespace Lorrania.Services.Query.ServiceImpl
{
    public class ItemShippedQueryManager : BaseManager<ItemShippedQuery>, IItemShippedQueryManager
    {
        public ItemShippedQueryManager()
        {
            Dao = DaoFactory.GetInstance().GetDao<IItemShippedQueryDao>();
        }

        #region Common Methods
        #endregion

        #region Lorrania Custom Methods
        public List<ItemShippedQuery> FindBySalesOrderId(int id)
        {
            // The sales order id is passed on unchecked, so what an unknown id returns is up to
            // the DAO.
            IItemShippedQueryDao dao = (IItemShippedQueryDao)Dao;
            return dao.FindBySalesOrderId(id);
        }
        #endregion
    }
}
