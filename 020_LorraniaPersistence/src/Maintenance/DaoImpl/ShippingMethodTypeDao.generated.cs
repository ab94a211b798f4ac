/*
 * Completes ShippingMethodTypeDao as a BaseDao<ShippingMethodType> implementing
 * IShippingMethodTypeDao. Construction assigns LoadOptions the result of SetupLoadOptions(null),
 * an empty DataLoadOptions built the same way for any argument, so no related entities are loaded
 * alongside.
 */
using System.Data.Linq;
using Lorrania.Persistence.QueryParameters;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;

#pragma warning disable 1591        // disable warning for missing xml code comments

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    public partial class ShippingMethodTypeDao : BaseDao<ShippingMethodType>, 
        Lorrania.Persistence.Maintenance.Dao.IShippingMethodTypeDao
    {
        public ShippingMethodTypeDao() : base()
        {
            LoadOptions = SetupLoadOptions(null);
        }
    
        public DataLoadOptions SetupLoadOptions(ShippingMethodTypeDataLoadOptions loadOptions)
        {
            var dataLoadOptions = new DataLoadOptions();
    
            return dataLoadOptions;
        }
    }
}
