/*
 * Declares no members of its own; all behaviour comes from
 * BaseDataLoadOptions<SalesOrderLineLotStatus>.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
    public class SalesOrderLineLotStatusDataLoadOptions : BaseDataLoadOptions<SalesOrderLineLotStatus>
    {
    }
}
