/*
 * Manages capacity planning scheduled item bill of material records through the inherited base
 * manager operations, bound to a data access object chosen in the constructor. Its one added
 * method turns the caller's load options object into a LINQ to SQL DataLoadOptions by passing it
 * to that data access object.
 */
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence;
using Lorrania.Persistence.CapacityPlanning.Dao;
using Lorrania.Services.CapacityPlanning.Service;
using System.Data.Linq;
using Lorrania.Persistence.Maintenance.DaoImpl;

namespace Lorrania.Services.CapacityPlanning.ServiceImpl
{
    public class CapacityPlanningScheduledItemBillOfMaterialManager : BaseManager<CapacityPlanningScheduledItemBillOfMaterial>, ICapacityPlanningScheduledItemBillOfMaterialManager
    {
        public CapacityPlanningScheduledItemBillOfMaterialManager()
        {
            Dao = DaoFactory.GetInstance().GetDao<ICapacityPlanningScheduledItemBillOfMaterialDao>();
        }

        public DataLoadOptions SetupLoadOptions(CapacityPlanningScheduledItemBillOfMaterialDataLoadOptions loadOptions)
        {
            // The cast needs Dao to hold an ICapacityPlanningScheduledItemBillOfMaterialDao; any
            // other type throws InvalidCastException, and a null Dao passes the cast but fails on
            // the call.
            var specificDao = (ICapacityPlanningScheduledItemBillOfMaterialDao)Dao;
            return specificDao.SetupLoadOptions(loadOptions);
        }
    }
}
