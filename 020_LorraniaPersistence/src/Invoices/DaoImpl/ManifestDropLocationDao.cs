/*
 * Reads the drop locations of one manifest through LINQ to SQL. The constructor builds eager-load
 * rules with SetupLoadOptions(null), which loads all related records. FindByManifestId then runs a
 * precompiled filter on ManifestFK inside a new data context and returns a list sorted by
 * DeliveryDate. The context is disposed before the list is returned, so the returned objects hold
 * only the associations named in LoadOptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Common;
using System.Data.Sql;
using System.Data.SqlClient;
using Lorrania.Persistence.Invoices.Dao;
using Lorrania.BusinessObjects;
using System.Data.Linq;
using System.Linq.Expressions;
using Lorrania.BusinessObjects.LoadOptions;

namespace Lorrania.Persistence.Invoices.DaoImpl
{
    public class ManifestDropLocationDao : BaseDao<ManifestDropLocation>, IManifestDropLocationDao
    {
        public ManifestDropLocationDao()
        {
            LoadOptions = SetupLoadOptions(null);
        }

        #region Dao implementation methods


        #region Implementation of IManifestDropLocationDao methods
        public List<ManifestDropLocation> FindByManifestId(int manifestId)
        {
            List<ManifestDropLocation> result = null;
            using (LorraniaDataContext dataContext = new LorraniaDataContext())
            {
                // With tracking off, LINQ to SQL does no deferred loading, so any association not
                // named in LoadOptions stays unloaded. These settings must be made before the
                // context runs its first query.
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = this.LoadOptions;    
                // The compiled query only filters; the DeliveryDate sort is added to its result
                // here, and ToList runs it while the context is still open.
                result = compiledQueryFindByManifestId(dataContext, manifestId)
                        .OrderBy(manifestDropLocation => manifestDropLocation.DeliveryDate).ToList<ManifestDropLocation>();
                
            }
            return result;
        }
        #endregion         

        #endregion

        #region Queries
        /// <summary>
        /// The filter is compiled once per DAO instance and reused on every call. It takes the
        /// context as an argument, so each call can supply a new one.
        /// </summary>
        private Func<LorraniaDataContext, int, IQueryable<ManifestDropLocation>>
                compiledQueryFindByManifestId = CompiledQuery.Compile((LorraniaDataContext dataContext2, int id2) =>
                     from manifestDropLocation in dataContext2.ManifestDropLocations
                     where manifestDropLocation.ManifestFK == id2
                     select manifestDropLocation);
        #endregion

        #region Setup load options

        public DataLoadOptions SetupLoadOptions(ManifestDropLocationDataLoadOptions loadOptions)
        {
            DataLoadOptions loadOption = new DataLoadOptions();
            // Null selects the full set in the else branch. Otherwise each true flag adds one
            // association. The Country, Region and State rules apply only when Address is also
            // loaded. For example, Address and State alone give each drop location its Address
            // with State filled.
            if (loadOptions != null)
            {
                if (loadOptions.AdressLoadWithManifestDropLocation)
                    loadOption.LoadWith<ManifestDropLocation>(manifestDropLocation1 => manifestDropLocation1.Address);

                if (loadOptions.CountryLoadWithAddress)
                    loadOption.LoadWith<Address>(address1 => address1.Country);

                if (loadOptions.RegionLoadWithAddress)
                    loadOption.LoadWith<Address>(address1 => address1.Region);

                if (loadOptions.StateLoadWithAddress)
                    loadOption.LoadWith<Address>(address1 => address1.State);

                if (loadOptions.PartyLoadWithManifestDropLocation)
                    loadOption.LoadWith<ManifestDropLocation>(manifestDropLocation1 => manifestDropLocation1.Party);
            }
            else
            {
                loadOption.LoadWith<ManifestDropLocation>(manifestDropLocation1 => manifestDropLocation1.Address);
                loadOption.LoadWith<Address>(address1 => address1.Country);
                loadOption.LoadWith<Address>(address1 => address1.Region);
                loadOption.LoadWith<Address>(address1 => address1.State);
                loadOption.LoadWith<ManifestDropLocation>(manifestDropLocation1 => manifestDropLocation1.Party);
            }
            return loadOption;
        }

        #endregion
    }
}
