/*
 * Reads PartyCustomerGroup rows and by default loads each row's CustomerGroup eagerly. The
 * constructor builds these options through SetupLoadOptions(null). The finder copies them onto a
 * fresh context with tracking off before it queries, so the customer group arrives in the same
 * query and can still be read after the context is disposed.
 */
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.Maintenance.Dao;

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    internal class PartyCustomerGroupDao : BaseDao<PartyCustomerGroup>, IPartyCustomerGroupDao
    {
        public PartyCustomerGroupDao()
        {
            LoadOptions = SetupLoadOptions(null);
        }

        public DataLoadOptions SetupLoadOptions(PartyCustomerGroupDataLoadOptions loadOptions)
        {
            var dlo = new DataLoadOptions();
            if (loadOptions != null)
            {
                // This flag alone controls the CustomerGroup association. When it is false,
                // nothing is loaded eagerly.
                if (loadOptions.PartyLoadWithPartyCustomerGroup)
                    dlo.LoadWith<PartyCustomerGroup>(partyCustomerGroup => partyCustomerGroup.CustomerGroup);

            }
            else
            {
                dlo.LoadWith<PartyCustomerGroup>(partyCustomerGroup => partyCustomerGroup.CustomerGroup);
            }
            return dlo;
        }

        public List<PartyCustomerGroup> FindByCustomerGroupId(int id)
        {
            List<PartyCustomerGroup> partyCustomerGroups = null;
            using (var dc = new LorraniaDataContext())
            {
                dc.ObjectTrackingEnabled = false;
                // The load options must be assigned before the query executes, because LINQ to SQL
                // rejects the assignment once a query has run.
                dc.LoadOptions = LoadOptions;
                // The filter compares id with PartyFK, the party key on each row.
                partyCustomerGroups = (from partyCustomerGroup in dc.PartyCustomerGroups
                                       where partyCustomerGroup.PartyFK == id
                                       select partyCustomerGroup)
                    .ToList<PartyCustomerGroup>();
            }
            return partyCustomerGroups;
        }
    }
}
