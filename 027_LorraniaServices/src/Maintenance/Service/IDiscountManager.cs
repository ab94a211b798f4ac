/*
 * Extends IBaseManager for Discount with a single-result lookup by discount name.
 */
using Lorrania.Persistence.MaintenanceParameters;
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Maintenance.Service
{
    public interface IDiscountManager : IBaseManager<Discount>
    {
        Discount FindByDiscountName(string discountName);
    }
}
