/*
 * Declares no members of its own; all behaviour comes from
 * BaseDataLoadOptions<SalesOrderCorrespondanceType>.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
    public class SalesOrderCorrespondanceTypeDataLoadOptions : BaseDataLoadOptions<SalesOrderCorrespondanceType>
    {
    }
}
