/*
 * Reads FixedAsset records through LINQ to SQL on top of BaseDao. The constructor stores
 * SetupLoadOptions(null) in the inherited LoadOptions, so by default each fixed asset arrives with
 * its Machine already loaded. Both finders open a short-lived LorraniaDataContext, switch off
 * change tracking, apply those shared options and filter by the machine foreign key. One returns
 * all matches; the other returns the first one flagged as the active repair cost.
 */
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.Maintenance.Dao;
using System.Transactions;
using LinqKit;


namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    public class FixedAssetDao : BaseDao<FixedAsset>, IFixedAssetDao
    {
        public FixedAssetDao()
        {
            // Provide default load options instance 
            LoadOptions = SetupLoadOptions(null);
        }

        // ***********************************************
        //  Data Loading Options Section
        // ***********************************************

        #region SetUpDataLoadOptions
        /// <summary>
        ///  establish the related objects to the parent object in the data hierarchy
        /// </summary>
        /// <param name="loadOptions"></param>
        /// <returns></returns>
        public DataLoadOptions SetupLoadOptions(FixedAssetDataLoadOptions loadOptions)
        {
            var options = new DataLoadOptions();
            // A null argument means the default profile, which always loads Machine. A supplied
            // options object loads Machine only when its MachineLoadWithFixedAsset flag is true.
            if (loadOptions != null)
            {
                if (loadOptions.MachineLoadWithFixedAsset)
                   options.LoadWith<FixedAsset>(fixedAsset1 => fixedAsset1.Machine);
            }
            else
            {
                options.LoadWith<FixedAsset>(fixedAsset1 => fixedAsset1.Machine);
            }
            return options;
        }
        #endregion SetUpDataLoadOptions

        // ***********************************************
        // Collection Property File Section
        // ***********************************************

        #region Implementation of FixedAsset Specific Finder methods


        #region FindByMachineId

        public List<FixedAsset> FindByMachineId(int machineid)
        {
            // new up a list
            List<FixedAsset> list = null;

            using (var dataContext = new LorraniaDataContext())
            {
                // Tracking is off because the results are only read. With tracking off, LINQ to
                // SQL also does no deferred loading, so Machine is present only if LoadOptions
                // eager-loads it.
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = LoadOptions;

                var fixedAssetQuery = from fixedAsset1 in dataContext.FixedAssets
                                       where fixedAsset1.MachineFK == machineid
                                       select fixedAsset1;

                // ToList runs the query inside the using block, and the list and its loaded
                // Machine references stay usable after the context is disposed. No match gives an
                // empty list.
                list = fixedAssetQuery.ToList();
            }
            //return the list
            return list;

        }

        #endregion FindByMachineId

        #region FindDefaultActiveRepairCost

        public FixedAsset FindDefaultActiveRepairCost(int machineId)
        {
            // new up the result
            FixedAsset FA1 = null;

            using (var dataContext = new LorraniaDataContext())
            {
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = LoadOptions;

                var fixedAssetQuery = from fixedAsset1 in dataContext.FixedAssets
                                      where fixedAsset1.MachineFK == machineId && fixedAsset1.ActiveRepairCostFlag == true
                                      select fixedAsset1;

                // Returns null when the machine has no flagged asset. No ordering is applied, so
                // if several are flagged, the database decides which comes first.
                FA1 = fixedAssetQuery.FirstOrDefault();
            }
            //return the result
            return FA1;

        }

        #endregion FindDefaultActiveRepairCost

        #endregion Implementation of FixedAsset Specific Finder methods
    }
}
