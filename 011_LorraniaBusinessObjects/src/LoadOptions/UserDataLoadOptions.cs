/*
 * Flags choosing which related records (address, cell, department, employment type, organization,
 * payroll cycle, shift) load with a User; each defaults to false.
 */
using System.Data.Linq;
using Lorrania.BusinessObjects.LoadOptions;

namespace Lorrania.BusinessObjects.LoadOptions
{
    public class UserDataLoadOptions : BaseDataLoadOptions<User>
    {
        public bool AddressLoadWithUser { get; set; }
        public bool CellLoadWithUser { get; set; }
        public bool DepartmnentLoadWithUser { get; set; }
        public bool EmploymentTypeLoadWithUser { get; set; }
        public bool OrganizationLoadWithUser { get; set; }
        public bool PayrollCycleLoadWithUser { get; set; }
        public bool ShiftLoadWithUser { get; set; }
    }
}
