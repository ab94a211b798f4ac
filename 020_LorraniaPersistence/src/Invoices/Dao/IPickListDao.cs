/*
 * Provides two PickList queries: the lists in one pick list group, and the lists tied to a sales
 * order number.
 */
namespace Lorrania.Persistence.Invoices.Dao
{
    using System.Collections.Generic;

    using Lorrania.BusinessObjects;

    public interface IPickListDao : IBaseDao<PickList>
    {
        List<PickList> FindByPickListGroup(int pickListGroupID);
        List<PickList> FindBySalesOrderNumbertNumber(int soNumber);
    }
}
