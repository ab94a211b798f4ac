/*
 * Adds one bool flag, false by default, to BaseDataLoadOptions<Department>.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
    public class DepartmentDataLoadOptions : BaseDataLoadOptions<Department>
    {
        public bool DivisionLoadWithDepartment { get; set; }
    }
}
