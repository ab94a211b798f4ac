/*
 * Load options for SalesOrderStatus; adds no switches to those inherited from BaseDataLoadOptions.
 */
using CysaVio;

namespace Lorrania.BusinessObjects.LoadOptions
{
    public class SalesOrderStatusDataLoadOptions : BaseDataLoadOptions<SalesOrderStatus>
    {
    }
}
