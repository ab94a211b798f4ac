/*
 * Gives SalesTaxRoundingType records the inherited BaseManager behaviour. The constructor only
 * sets Dao to the ISalesTaxRoundingTypeDao from DaoFactory, and nothing else is added.
 */
using Lorrania.BusinessObjects;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.Persistence;

namespace Lorrania.Services.Maintenance.ServiceImpl
{
    public class SalesTaxRoundingTypeManager : BaseManager<SalesTaxRoundingType>, ISalesTaxRoundingTypeManager
    {
        public SalesTaxRoundingTypeManager()
        {
            this.Dao = DaoFactory.GetInstance().GetDao<ISalesTaxRoundingTypeDao>();
        }
    }
}
