/*
 * Reads party divisions and eager-loads each row's Division by default. The constructor stores the
 * null-argument settings in LoadOptions. FindByPartyId applies them to a fresh, read-only data
 * context on each call, so callers get detached objects whose Division is already filled in.
 */
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.Maintenance.Dao;

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    public class PartyDivisionDao : BaseDao<PartyDivision>, IPartyDivisionDao
    {
        public PartyDivisionDao()
        {
            LoadOptions = SetupLoadOptions(null);
        }

        public DataLoadOptions SetupLoadOptions(PartyDivisionDataLoadOptions loadOptions)
        {
            var dataLoadOptions = new DataLoadOptions();
            if (loadOptions != null)
            {
                if (loadOptions.DivisionLoadWithPartyDivision)
                    dataLoadOptions.LoadWith<PartyDivision>(partyDivision1 => partyDivision1.Division);
            }
            else dataLoadOptions.LoadWith<PartyDivision>(partyDivision1 => partyDivision1.Division);
            return dataLoadOptions;
        }

        /// <summary>
        /// Query the database for party divisions using the key.
        /// </summary>
        /// <returns>
        /// List of PartyDivision.
        ///  </returns>
        public List<PartyDivision> FindByPartyId(int id)
        {
            List<PartyDivision> listToreturn = null;
            
            using (var dataContext = new LorraniaDataContext())
            {    
                // Tracking must be switched off before the query runs. This makes the context
                // read-only and also turns off lazy loading, so only associations named in
                // LoadOptions are populated.
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = LoadOptions;
                var queryObj = from partyDivision in dataContext.PartyDivisions
                               where partyDivision.PartyFK == id 
                               select partyDivision;
                // ToList runs the query inside the using block, before the context is disposed.
                // When no rows match, the result is an empty list, not null.
                listToreturn = queryObj.ToList();
            }
            return listToreturn;
        }
    }
}
