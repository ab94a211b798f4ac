/*
 * Reads PartySupplier rows together with their related parties and quality level. The constructor
 * installs the full eager-load plan from SetupLoadOptions. FindByPartyId applies that plan to a
 * fresh read-only DataContext on each call, so the results come back with those associations
 * already filled.
 */
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.Maintenance.Dao;

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
   
    public class PartySupplierDao : BaseDao<PartySupplier>, IPartySupplierDao
    {
        public PartySupplierDao()
        {
            LoadOptions = SetupLoadOptions(null);
        }

        /// <summary>
        /// Establish what the DataContext is to load for various hierarchies
        /// </summary>
        /// <param name="loadOptions">PartySupplierDataLoadOptions</param>
        /// <returns>DataLoadOptions</returns>
        public DataLoadOptions SetupLoadOptions(PartySupplierDataLoadOptions loadOptions)
        {
            DataLoadOptions dataLoadOptions = new DataLoadOptions();

            // Each flag adds one association: PartyLoadWithPartySupplier adds Party,
            // QualityLevelLoadWithPartySupplier adds QualityLevel and
            // SupplierLoadWithPartySupplier adds Party1.
            if (loadOptions != null)
            {

                if (loadOptions.PartyLoadWithPartySupplier)
                {
                    dataLoadOptions.LoadWith<PartySupplier>(partySalesperson1 => partySalesperson1.Party);
                }

                if (loadOptions.QualityLevelLoadWithPartySupplier)
                {
                    dataLoadOptions.LoadWith<PartySupplier>(partySalesperson1 => partySalesperson1.QualityLevel);
                }

                if (loadOptions.SupplierLoadWithPartySupplier)
                {
                    dataLoadOptions.LoadWith<PartySupplier>(partySalesperson1 => partySalesperson1.Party1);
                }
            }
            else
            {
                dataLoadOptions.LoadWith<PartySupplier>(partySalesperson1 => partySalesperson1.Party);
                dataLoadOptions.LoadWith<PartySupplier>(partySalesperson1 => partySalesperson1.QualityLevel);
                dataLoadOptions.LoadWith<PartySupplier>(partySalesperson1 => partySalesperson1.Party1);
            }

            return dataLoadOptions;
        }

        /// <summary>
        /// Returns every PartySupplier whose PartyFK equals id, or an empty list when there are
        /// none, so the list is not null on a normal return.
        /// </summary>
        public List<PartySupplier> FindByPartyId(int id)
        {
            List<PartySupplier> list = null;
            LorraniaDataContext dataContext2 = new LorraniaDataContext();
            // The query is materialized with ToList inside the try, before the context is disposed
            // in finally, because a deferred query would fail once the context is gone. If the
            // query throws, the exception propagates after disposal.
            try
            {
                dataContext2.ObjectTrackingEnabled = false;
                dataContext2.LoadOptions = LoadOptions;

                list = (from partySalesperson in dataContext2.PartySuppliers
                        where  partySalesperson.PartyFK == id
                        select partySalesperson).ToList();
            }
            finally
            {
                if (dataContext2 != null) dataContext2.Dispose();
            }

            return list;
        }
    }
}
