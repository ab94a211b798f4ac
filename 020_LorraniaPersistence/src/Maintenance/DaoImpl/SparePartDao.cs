using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.Resources;

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    /// <summary>
    /// This class implements the ISparePartDao interface to handle persistence to the MachineSpareParts table in the database.
    /// </summary>
    public class SparePartDao : BaseDao<SparePart>, ISparePartDao
    {
        /// <summary>
        /// Overrides the default constructor to override the default data load options for the class.
        /// </summary>
        public SparePartDao()
        {
            LoadOptions = SetupLoadOptions(null);
        }

        /// <summary>
        /// Sets up the default data load options by including only the properties indicated by the SparePart entity.
        /// </summary>
        /// <returns>Returns the data load option object with the specific fields set to true to use on any subsquent calls to the database using this DAO.</returns>
        public DataLoadOptions SetupLoadOptions(SparePartDataLoadOptions loadOptions)
        {
            // include the item, item inventory and machine
            DataLoadOptions dataLoadOptions = new DataLoadOptions();

            if(loadOptions != null)
            {
                if (loadOptions.ItemLoadWithSparePart) dataLoadOptions.LoadWith<SparePart>(sparePart1 => sparePart1.Item);
                if (loadOptions.ItemInventoryLoadWithItem) dataLoadOptions.LoadWith<Item>(item1 => item1.ItemInventory);
                if (loadOptions.MachineLoadWithSparePart) dataLoadOptions.LoadWith<SparePart>(sparePart1 => sparePart1.Machine);
            }
            else
            {
                // include the spare part item
                dataLoadOptions.LoadWith<SparePart>(sparePart1 => sparePart1.Item);

                // include the item inventory
                dataLoadOptions.LoadWith<Item>(item1 => item1.ItemInventory);

                // include machine
                dataLoadOptions.LoadWith<SparePart>(sparePart1 => sparePart1.Machine);
            }
            
            return dataLoadOptions;
        }

        /// <summary>
        /// This query gets all the spare part record by given machine id. 
        /// This query execute faster than native linq query because it is compiled is build before and have only parameter change.
        /// </summary>
        public List<SparePart> FindByMachineId(int machineId)
        {
            List<SparePart> listSparePart = null;

            using (var dataContext = new LorraniaDataContext())
            {
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = LoadOptions;

                // execute the pre built query and order by part number
                IQueryable<SparePart> sparePartQueryResult = compiledQueryFindByMachineId(dataContext, machineId).OrderBy(sparePart1 => sparePart1.Item.PartNumber);

                // convert the returned values into a list
                listSparePart = sparePartQueryResult.ToList();
            }

            return listSparePart;
        }

        public static Func<LorraniaDataContext, int, IQueryable<SparePart>> compiledQueryFindByMachineId = CompiledQuery.Compile(
                (LorraniaDataContext dataContext2, int machineId2) => dataContext2.SpareParts.Where(sparePart1 => sparePart1.MachineFK == machineId2).Select(sparePart => sparePart)
        );
    }
}
