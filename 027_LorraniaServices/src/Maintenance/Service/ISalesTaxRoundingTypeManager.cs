/*
 * Manager contract for SalesTaxRoundingType entities, adding no members to IBaseManager.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Maintenance.Service
{
    public interface ISalesTaxRoundingTypeManager : IBaseManager<SalesTaxRoundingType>
    {
    }
}
