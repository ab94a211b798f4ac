/*
 * Extends IBaseDao<Commodity> with one void operation that takes a Commodity and a useMarkup flag.
 */
namespace Lorrania.Persistence.Maintenance.Dao
{
    using Lorrania.BusinessObjects;

    public interface ICommodityDao : IBaseDao<Commodity>
    {
        void UpdateItemCommodityCostAndPercentage(Commodity commodity, bool useMarkup);
    }
}
