/*
 * Builds the LINQ to SQL eager-load settings for organization queries and installs them as the
 * default when the DAO is constructed. A null argument eager-loads each organization's
 * CurrencyCode. An options object loads it only when its CurrencyCodeLoadWithOrganization flag is
 * true.
 */
using System.Data.Linq;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.Maintenance.Dao;

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    public class OrganizationDao : BaseDao<Organization>, IOrganizationDao
    {
        public OrganizationDao()
        {
            LoadOptions = SetupLoadOptions(null);
        }

        public DataLoadOptions SetupLoadOptions(OrganizationDataLoadOptions loadOptions)
        {
            var dataLoadOptions = new DataLoadOptions();
            // A non-null options object with the flag false yields empty settings, unlike the null
            // default.
            if (loadOptions != null)
            {
                if (loadOptions.CurrencyCodeLoadWithOrganization)
                    dataLoadOptions.LoadWith<Organization>(organization1 => organization1.CurrencyCode);                
            }
            else
                dataLoadOptions.LoadWith<Organization>(organization1 => organization1.CurrencyCode);            
            return dataLoadOptions;
        }

    }
}
