using System.Data.Linq;
using System.Linq;
using CysaVio;
using System.Linq.Expressions;

namespace Lorrania.BusinessObjects.LoadOptions
{
    /// <summary>
    /// The WorkCenterDataLoadOptions is used to specify that related objects
    /// should be retrieved from the database for WorkCenter objects.
    /// This is used mainly for optimization to reduce the number
    /// of database calls over the network to pull the data required on the page.
    /// </summary>
    public class WorkCenterDataLoadOptions : BaseDataLoadOptions<WorkCenter>
    {
        /// <summary>
        /// Indicates if the DefaultOperation object should be loaded with the WorkCenterr object.
        /// </summary>
        public bool DefaultOperationLoadWithWorkCenter { get; set; }

        /// <summary>
        /// Indicates if the Departmente object should be loaded with the WorkCenter object.
        /// </summary>
        public bool DepartmentLoadWithWorkCenter { get; set; }

        /// <summary>
        /// Indicates if the WorkCenterType object should be loaded with the WorkCenter object.
        /// </summary>
        public bool WorkCenterTypeLoadWithWorkCenter { get; set; }

        /// <summary>
        /// Indicates if the Divisiont object should be loaded with the WorkCenter object.
        /// </summary>
        public bool DivisionLoadWithWorkCenter { get; set; }
    }
}
