/*
 * Serves capacity planning schedule open purchase order records through a DAO that the constructor
 * takes from the DaoFactory singleton. Its one custom method turns the entity's load-options
 * object into a LINQ to SQL DataLoadOptions by handing it to that DAO, so callers can pick which
 * related data is loaded with a query.
 */
using Lorrania.Services.CapacityPlanning.Service;
using Lorrania.Persistence.CapacityPlanning.Dao;
using Lorrania.Persistence;
using Lorrania.BusinessObjects;
using System.Data.Linq;
using Lorrania.BusinessObjects.LoadOptions;
namespace Lorrania.Services.CapacityPlanning.ServiceImpl
{
    public class CapacityPlanningScheduleOpenPurchaseOrderManager : BaseManager<CapacityPlanningScheduleOpenPurchaseOrder>, ICapacityPlanningScheduleOpenPurchaseOrderManager
    {
        public CapacityPlanningScheduleOpenPurchaseOrderManager()
        {
            Dao = DaoFactory.GetInstance().GetDao<ICapacityPlanningScheduleOpenPurchaseOrderDao>();
        }

        #region Common Methods
        #endregion

        /* Custom Methods ...*/
        public DataLoadOptions SetupLoadOptions(CapacityPlanningScheduleOpenPurchaseOrderDataLoadOptions loadOptions)
        {
            ICapacityPlanningScheduleOpenPurchaseOrderDao dao = (ICapacityPlanningScheduleOpenPurchaseOrderDao)Dao;
            return dao.SetupLoadOptions(loadOptions);
        }
    }
}
