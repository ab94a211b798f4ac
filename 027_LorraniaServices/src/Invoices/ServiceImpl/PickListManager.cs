/*
 * Gives access to PickList records through BaseManager and two DAO-backed lookups, by pick list
 * group and by sales order number, using the IPickListDao stored in Dao by the constructor.
 */
using System.Collections.Generic;
using Lorrania.Services.Invoices.Service;
using Lorrania.BusinessObjects;
using Lorrania.Persistence.Invoices.Dao;
using Lorrania.Persistence;
using Lorrania.Persistence.QueryParameters;

namespace Lorrania.Services.Invoices.ServiceImpl
{
    public class PickListManager : BaseManager<PickList>, IPickListManager
    {
        public PickListManager()
        {
            this.Dao = DaoFactory.GetInstance().GetDao<IPickListDao>();
        }

        public List<BusinessObjects.PickList> FindByPickListGroup(int pickListGroupID)
        {
            // The as-cast yields null if Dao is not an IPickListDao, and the next call then throws
            // NullReferenceException rather than InvalidCastException.
            IPickListDao dao = this.Dao as IPickListDao;
            return dao.FindByPickListGroup(pickListGroupID);
        }

        public List<BusinessObjects.PickList> FindBySalesOrderNumbertNumber(int soNumber)
        {
            IPickListDao dao = this.Dao as IPickListDao;
            return dao.FindBySalesOrderNumbertNumber(soNumber);
        }
    }
}
