/*
 * Manager contract for SalesOrderCorrespondanceType entities, adding no members to IBaseManager.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Services.SalesOrders.Service
{
    public interface ISalesOrderCorrespondanceTypeManager : IBaseManager<SalesOrderCorrespondanceType>
    {
    }
}
