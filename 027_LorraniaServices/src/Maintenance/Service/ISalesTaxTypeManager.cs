/*
 * Manager contract for SalesTaxType entities, adding no members to IBaseManager.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Maintenance.Service
{
    public interface ISalesTaxTypeManager : IBaseManager<SalesTaxType>
    {
    }
}
