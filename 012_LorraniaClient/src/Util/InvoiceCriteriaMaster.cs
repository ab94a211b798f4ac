/*
 * Groups invoices, invoice criteria and item inventory transactions as three settable lists, with
 * no logic of its own.
 */
using System.Collections.Generic;
using System.Data.Linq.SqlClient;
using Lorrania.BusinessObjects;
using Lorrania.Services;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Persistence;
using Lorrania.Services.Cache;

namespace Lorrania.Client.Util
{
    public class InvoiceCriteriaMaster
    {
       public List<Invoice> InvoiceList { get; set; }
       public List<InvoiceCriteria> InvoiceCriteriaList { get; set; }
       public List<ItemInventoryTransaction> ItemInventoryTransactionList { get; set; }       
    }
}
