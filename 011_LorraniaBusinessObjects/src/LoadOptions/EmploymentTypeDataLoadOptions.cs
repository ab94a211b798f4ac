/*
 * Adds no members; it only fixes BaseDataLoadOptions to EmploymentType.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
    public class EmploymentTypeDataLoadOptions : BaseDataLoadOptions<EmploymentType>
    {
    }
}
