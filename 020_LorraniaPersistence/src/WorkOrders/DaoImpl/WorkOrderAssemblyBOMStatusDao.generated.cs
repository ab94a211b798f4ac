/*
 * Completes WorkOrderAssemblyBOMStatusDao as a BaseDao<WorkOrderAssemblyBOMStatus> implementing
 * IWorkOrderAssemblyBOMStatusDao. Its constructor sets LoadOptions from SetupLoadOptions(null),
 * which builds an empty DataLoadOptions for any argument, so no related entities are fetched along
 * with these status rows.
 */
using System.Data.Linq;
using Lorrania.Persistence.QueryParameters;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;

#pragma warning disable 1591        // disable warning for missing xml code comments

namespace Lorrania.Persistence.WorkOrders.DaoImpl
{
    public partial class WorkOrderAssemblyBOMStatusDao : BaseDao<WorkOrderAssemblyBOMStatus>, 
        Lorrania.Persistence.WorkOrders.Dao.IWorkOrderAssemblyBOMStatusDao
    {
        public WorkOrderAssemblyBOMStatusDao() : base()
        {
            LoadOptions = SetupLoadOptions(null);
        }
    
        public DataLoadOptions SetupLoadOptions(WorkOrderAssemblyBOMStatusDataLoadOptions loadOptions)
        {
            var dataLoadOptions = new DataLoadOptions();
    
            return dataLoadOptions;
        }
    }
}
