/*
 * Supplies the LINQ to SQL load options for sales order line item types; the constructor installs
 * them as the default.
 */
using System.Data.Linq;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.SalesOrders.Dao;

namespace Lorrania.Persistence.SalesOrders.DaoImpl
{
/// <summary>
/// DAO for <c>SalesOrderLineItemType</c> entity
/// </summary>
public class SalesOrderLineItemTypeDao : BaseDao<SalesOrderLineItemType>, ISalesOrderLineItemTypeDao
{
    #region Data Load

    public SalesOrderLineItemTypeDao()
    {
        LoadOptions = SetupLoadOptions(null);
    }
    
    public DataLoadOptions SetupLoadOptions(SalesOrderLineItemTypeDataLoadOptions loadOptions)
    {
        // The argument is ignored and the options stay empty, so no related entity is eagerly
        // loaded whatever flags are passed.
        DataLoadOptions options = new DataLoadOptions();
        return options;
    }

    #endregion
}
}
