/*
 * Provides a lookup returning one Discount for a given discountName.
 */
namespace Lorrania.Persistence.Maintenance.Dao
{
    using Lorrania.BusinessObjects;

    public interface IDiscountDao : IBaseDao<Discount>
    {
        Discount FindByDiscountName(string discountName);
    }
}
