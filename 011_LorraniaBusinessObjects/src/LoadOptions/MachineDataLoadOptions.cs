using System.Data.Linq;
using System.Linq;
using CysaVio;
using System.Linq.Expressions;

namespace Lorrania.BusinessObjects.LoadOptions
{
    /// <summary>
    /// The MachineDataLoadOptions is used to specify that related objects
    /// should be retrieved from the database for Machine objects.
    /// This is used mainly for optimization to reduce the number
    /// of database calls over the network to pull the data required on the page.
    /// </summary>
    public class MachineDataLoadOptions : BaseDataLoadOptions<Machine>
    {
        /// <summary>
        /// Indicates if the WorkCenter object should be loaded with the Machine object.
        /// </summary>
        public bool WorkCenterLoadWithMachine { get; set; }

        /// <summary>
        /// Indicates if the Division object should be loaded with the Machine object.
        /// </summary>
        public bool DivisionLoadWithMachine { get; set; }

        /// <summary>
        /// Indicates if the first shift employee should be loaded with the Machine object.
        /// </summary>
        public bool EmployeeShift1LoadWithMachine { get; set; }

        /// <summary>
        /// Indicates if the second shift employee should be loaded with the Machine object.
        /// </summary>
        public bool EmployeeShift2LoadWithMachine { get; set; }

        /// <summary>
        /// Indicates if the third shift employee should be loaded with the Machine object.
        /// </summary>
        public bool EmployeeShift3LoadWithMachine { get; set; }

        /// <summary>
        /// Indicates if the MachineCategory object should be loaded with the Machine object.
        /// </summary>
        public bool MachineCategoryLoadWithMachine { get; set; }

        /// <summary>
        /// Indicates if the MachineStatus object should be loaded with the Machine object.
        /// </summary>
        public bool MachineStatusLoadWithMachine { get; set; }

        /// <summary>
        /// Indicates if the MachineType object should be loaded with the Machine object.
        /// </summary>
        public bool MachineTypeLoadWithMachine { get; set; }

        /// <summary>
        /// Indicates if the Manufacturer object should be loaded with the Machine object.
        /// </summary>
        public bool ManufacturerLoadWithMachine { get; set; }

        /// <summary>
        /// Indicates if the Site object should be loaded with the Machine object.
        /// </summary>
        public bool SiteLoadWithMachine { get; set; }

        /// <summary>
        /// Indicates if the Vendor object should be loaded with the Machine object.
        /// </summary>
        public bool VendorLoadWithMachine { get; set; }

        /// <summary>
        /// Indicates if the SchedulingMode object should be loaded with the Machine object.
        /// </summary>
        public bool SchedulingModeLoadWithMachine { get; set; }
    }
}
