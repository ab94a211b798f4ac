/*
 * Load options for SalesOrderSalesperson with one flag, default false, for loading its party.
 */
using System.Data.Linq;

using CysaVio;

namespace Lorrania.BusinessObjects.LoadOptions
{
    public class SalesOrderSalespersonDataLoadOptions : BaseDataLoadOptions<SalesOrderSalesperson>
    {
        public bool PartyLoadWithSalesOrderSalesperson { get; set; }
    }
}
