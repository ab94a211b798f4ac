/*
 * Stores HR address records through the generic base DAO and builds the LINQ to SQL load options
 * used when reading them. The constructor applies the default options, so addresses come back with
 * their related data already loaded. Saving an address flagged as current first clears the current
 * flag on that user's other current addresses and then saves through the base DAO, all inside one
 * LorraniaTransaction.
 */
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.HumanResource.Dao;

namespace Lorrania.Persistence.HumanResource.DaoImpl
{
    public class HRAddressDao : BaseDao<HRAddress>, IHRAddressDao
    {
        public HRAddressDao()
        {
            // Passing null picks the default set, so each address read through this DAO loads its
            // country, region, state and user along with it.
            LoadOptions = SetupLoadOptions(null);
        }
        /// <summary>
        /// Sets up the DataLoadOptions properties
        /// </summary>
        public DataLoadOptions SetupLoadOptions(HRAddressDataLoadOptions loadOptions)
        {

            DataLoadOptions myLoadOptions = new DataLoadOptions();
            // Null loads all four associations. Otherwise each association is loaded only when its
            // flag is set, so options with every flag false load none of them.
            if (loadOptions == null)
            {
                myLoadOptions.LoadWith<HRAddress>(addressHistory1 => addressHistory1.Country);
                myLoadOptions.LoadWith<HRAddress>(addressHistory => addressHistory.Region);
                myLoadOptions.LoadWith<HRAddress>(addressHistory => addressHistory.State);
                myLoadOptions.LoadWith<HRAddress>(adressHistory => adressHistory.User);
            }
            else
            {
                if (loadOptions.HRAddressLoadWithCountry) myLoadOptions.LoadWith<HRAddress>(addressHistory1 => addressHistory1.Country);
                if (loadOptions.HRAddressLoadWithRegion) myLoadOptions.LoadWith<HRAddress>(addressHistory => addressHistory.Region);
                if (loadOptions.HRAddressLoadWithState) myLoadOptions.LoadWith<HRAddress>(addressHistory => addressHistory.State);
                if (loadOptions.HRAddressLoadWithUser) myLoadOptions.LoadWith<HRAddress>(addressHistory => addressHistory.User);
            }
            return myLoadOptions;
        }


        public override string Save(HRAddress e)
        {
            string strglId = string.Empty;
            using (LorraniaTransaction trans = new LorraniaTransaction())
            {
                // Example: user 7 already has address A marked current. Saving a new current
                // address B sets A.IsCurrent to false, submits that change, and then saves B
                // through the base DAO, which leaves B as the user's only current address.
                if (e.IsCurrent)
                {
                    using (LorraniaDataContext dataContext = trans.DataContext)
                    {
                        List<HRAddress> addresses =
                        dataContext.HRAddresses.Where(ah => ah.UserFK == e.UserFK && ah.IsCurrent == true).ToList();
                        foreach (HRAddress address in addresses)
                        {
                            //Set all old current address to false
                            address.IsCurrent = false;
                        }
                        dataContext.SubmitChanges();
                        strglId = base.Save(e);
                    }
                }

                else
                {
                    //Just insert
                    strglId = base.Save(e);
                }

                // Complete is reached only after both the flag reset and the base save return
                // without an exception.
                trans.Complete();
            }
            return strglId;
        }

    }
}
