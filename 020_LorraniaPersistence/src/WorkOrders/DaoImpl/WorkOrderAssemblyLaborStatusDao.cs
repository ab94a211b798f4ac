/*
 * Data access for WorkOrderAssemblyLaborStatus records on top of BaseDao; the constructor installs
 * load options from SetupLoadOptions, which adds no associations.
 */
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.WorkOrders.Dao;

namespace Lorrania.Persistence.WorkOrders.DaoImpl
{
    public class WorkOrderAssemblyLaborStatusDao : BaseDao<WorkOrderAssemblyLaborStatus>, IWorkOrderAssemblyLaborStatusDao
    {
        public WorkOrderAssemblyLaborStatusDao()
            : base()
        {
            LoadOptions = SetupLoadOptions(null);
        }

        /// <summary>
        /// Returns a fresh empty DataLoadOptions on each call and never reads its argument, so null
        /// and non-null options behave alike.
        /// </summary>
        public System.Data.Linq.DataLoadOptions SetupLoadOptions(WorkOrderAssemblyLaborStatusDataLoadOptions loadOptions)
        {
            System.Data.Linq.DataLoadOptions dlo = new System.Data.Linq.DataLoadOptions();
            return dlo;
        }
    }
}
