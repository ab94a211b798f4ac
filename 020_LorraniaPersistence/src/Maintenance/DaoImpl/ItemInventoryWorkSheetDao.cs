/*
 * Reads ItemInventoryWorkSheet rows read-only, split by whether ProcessDate is set. The
 * constructor fixes LoadOptions once. Each finder opens its own LorraniaDataContext, turns
 * tracking off, applies those options and materializes the list with ToList before the context is
 * disposed, so callers get detached objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data.Linq;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    public class ItemInventoryWorkSheetDao :
        BaseDao<ItemInventoryWorkSheet>, IItemInventoryWorkSheetDao
    {
        public ItemInventoryWorkSheetDao()
        {
            LoadOptions = SetupLoadOptions(null);
        }

        public DataLoadOptions SetupLoadOptions(ItemInventoryWorkSheetDataLoadOptions loadOptions)
        {
            // The argument is ignored and no associations are eager-loaded, so related rows are
            // not reachable from the returned sheets while tracking is off.
            DataLoadOptions ds = new DataLoadOptions();
            return ds;
        }

        public List<ItemInventoryWorkSheet> FindAllNotProcessed()
        {
            List<ItemInventoryWorkSheet> list = null;
            using (LorraniaDataContext dataContext = new LorraniaDataContext())
            {
                // Both settings must be made before the first query on the context. With tracking
                // off, deferred loading is off too.
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = LoadOptions;
                // A null ProcessDate marks a sheet that has not been processed.
                list = (from itemInventoryWorkSheets1 in dataContext.ItemInventoryWorkSheets
                        where itemInventoryWorkSheets1.ProcessDate == null
                    select itemInventoryWorkSheets1).ToList();
            }

            return list;
        }
        
        public List<ItemInventoryWorkSheet> FindAllProcessed(DateTime fromDate,DateTime todate, Boolean findAll)
        {
            List<ItemInventoryWorkSheet> list = null;
            using (LorraniaDataContext dataContext = new LorraniaDataContext())
            {
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = LoadOptions;
                if (findAll == true)
                {
                    // Both bounds are exclusive, so a sheet whose ProcessDate equals fromDate or
                    // todate is left out. With findAll set, sheets with no ProcessDate are added
                    // as well. The other branch drops them because a null date fails both
                    // comparisons.
                    list = (from itemInventoryWorkSheets1 in dataContext.ItemInventoryWorkSheets
                        where (itemInventoryWorkSheets1.ProcessDate > fromDate && itemInventoryWorkSheets1.ProcessDate < todate) || (itemInventoryWorkSheets1.ProcessDate == null)
                            select itemInventoryWorkSheets1).ToList();
                }
                else
                {
                    list = (from itemInventoryWorkSheets1 in dataContext.ItemInventoryWorkSheets
                        where itemInventoryWorkSheets1.ProcessDate > fromDate && itemInventoryWorkSheets1.ProcessDate < todate
                            select itemInventoryWorkSheets1).ToList();
                }
                
            }

            return list;
        }
    }
}
