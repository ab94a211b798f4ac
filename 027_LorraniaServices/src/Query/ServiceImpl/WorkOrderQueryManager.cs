/*
 * Report queries over work orders, with a DAO from DaoFactory. Each of the four methods passes a
 * criteria object of its own type to the matching IWorkOrderQueryDao method and returns the rows
 * as a DataTable. These cover the work order list, its bill of materials, work center loading and
 * global scheduling.
 */
using System.Data;
using Lorrania.BusinessObjects;
using Lorrania.Persistence;
using Lorrania.Persistence.Query.Dao;
using Lorrania.Persistence.QueryParameters;
using Lorrania.Services.Query.Service;

namespace Lorrania.Services.Query.ServiceImpl {
    public class WorkOrderQueryManager : BaseManager<WorkOrder>, IWorkOrderQueryManager {
        public WorkOrderQueryManager() {
            Dao = DaoFactory.GetInstance().GetDao<IWorkOrderQueryDao>();
        }

        public DataTable FindByCondition(WorkOrderReportCriteria criteria){
            // Each method repeats the cast because the inherited Dao is typed as the base DAO. A
            // mismatched DAO throws InvalidCastException on first use.
            IWorkOrderQueryDao dao = (IWorkOrderQueryDao)Dao;
            return dao.FindByCondition(criteria);
        }

        public DataTable FindByWorkOrderBOMCondition(WorkOrderBOMReportCriteria criteria)
        {
            // The BOM report has its own criteria type, and its columns differ from the work order
            // list's.
            IWorkOrderQueryDao dao = (IWorkOrderQueryDao)Dao;
            return dao.FindByWorkOrderBOMCondition(criteria);
        }

        public DataTable FindByWorkOrderWorkCenterCondition(WorkOrderWorkCenterLoadingSearchCriteria criteria)
        {
            // The work center loading report uses the same pass-through, with
            // WorkOrderWorkCenterLoadingSearchCriteria.
            IWorkOrderQueryDao dao = (IWorkOrderQueryDao)Dao;
            return dao.FindByWorkOrderWorkCenterCondition(criteria);
        }

        public DataTable GlobalSchedulingCondition(GlobalSchedulingSearchCriteria criteria)
        {
            // GlobalSchedulingCondition breaks the FindBy naming but follows the same pattern of
            // criteria in and DataTable out.
            IWorkOrderQueryDao dao = (IWorkOrderQueryDao)Dao;
            return dao.GlobalSchedulingCondition(criteria);
        }
    }
}
