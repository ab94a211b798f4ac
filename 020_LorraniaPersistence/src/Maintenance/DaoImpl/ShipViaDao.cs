/*
 * Data access object for ShipVia records; the constructor's null argument makes SetupLoadOptions
 * eager-load ShippingMethodType by default.
 */
namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    using System.Data.Linq;
    using Lorrania.BusinessObjects;
    using Lorrania.Persistence.Maintenance.Dao;

    public class ShipViaDao : BaseDao<ShipVia>, IShipViaDao
    {
        public ShipViaDao()
        {
            LoadOptions = SetupLoadOptions(null);
        }

        /// <summary>
        /// Sets up the load options.
        /// </summary>
        /// <param name="loadOptions">The load options.</param>
        /// <returns></returns>
        public DataLoadOptions SetupLoadOptions(BusinessObjects.LoadOptions.ShipViaDataLoadOptions loadOptions)
        {
            DataLoadOptions dlo = new DataLoadOptions();

            // The ShippingMethodLoadWithShipVia flag controls the ShippingMethodType association;
            // when it is false, the returned options load nothing extra.
            if (loadOptions != null)
            {
                if (loadOptions.ShippingMethodLoadWithShipVia)
                {
                    dlo.LoadWith<ShipVia>(shipVia1 => shipVia1.ShippingMethodType);
                }
            }
            else
            {
                // Null gives the same result as a flag set to true.
                dlo.LoadWith<ShipVia>(shipVia1 => shipVia1.ShippingMethodType);
            }

            return dlo;
        }
    }
}
