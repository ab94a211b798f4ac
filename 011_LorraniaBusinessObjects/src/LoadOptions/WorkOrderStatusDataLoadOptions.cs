/*
 * Load options for work-order statuses, adding no flags to the base.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
    public class WorkOrderStatusDataLoadOptions : BaseDataLoadOptions<WorkOrderStatus>
    {
        #region Constructors
        public WorkOrderStatusDataLoadOptions() { }
        #endregion
    }
}
