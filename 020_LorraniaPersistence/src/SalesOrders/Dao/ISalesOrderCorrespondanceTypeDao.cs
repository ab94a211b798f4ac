namespace Lorrania.Persistence.SalesOrders.Dao
{
    using BusinessObjects;

    /// <summary>
    /// The ISalesOrderCorrespondanceTypeDao interface Data Access Object for SalesOrderCorrespondanceType class
    /// Interface in Sales Order Module
    /// </summary>
    public interface ISalesOrderCorrespondanceTypeDao : IBaseDao<SalesOrderCorrespondanceType>
    {
    }
}
