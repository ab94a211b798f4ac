/*
 * Reads invoice-salesperson link rows through LINQ to SQL, by invoice or by salesperson. The
 * constructor builds load options once and keeps them in LoadOptions. Each finder opens its own
 * short-lived context, turns off change tracking, applies those options and materializes the rows
 * before the context is disposed. Callers get detached objects, with Party already filled in under
 * the default options.
 */
using System.Collections.Generic;
using System.Linq;
using System.Data.Linq;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.Invoices.Dao;

namespace Lorrania.Persistence.Invoices.DaoImpl
{
    public class InvoiceSalespersonDao : BaseDao<InvoiceSalesperson>, IInvoiceSalespersonDao
    {
        public InvoiceSalespersonDao()
        {
            LoadOptions = SetupLoadOptions(null);
        }

        /// <summary>
        /// With null, Party is always loaded eagerly. With an options object, Party is loaded only
        /// when PartyLoadWithInvoicePayment is set, so a false flag leaves it unloaded.
        /// </summary>
        public DataLoadOptions SetupLoadOptions(InvoiceSalesPersonDataLoadOptions loadOptions)
        {
            var dlo = new DataLoadOptions();

            if (loadOptions != null)
            {
                if (loadOptions.PartyLoadWithInvoicePayment)
                {
                    dlo.LoadWith<InvoiceSalesperson>(invoiceSalesPerson1 => invoiceSalesPerson1.Party);
                }
            }
            else
            {
                dlo.LoadWith<InvoiceSalesperson>(invoiceSalesPerson1 => invoiceSalesPerson1.Party);
            }
            
            return dlo;
        }

        public List<InvoiceSalesperson> FindByInvoiceId(int invoiceId)
        {
            List<InvoiceSalesperson> result = null;

            using(var dataContext = new LorraniaDataContext())
            {
                // With tracking off, LINQ to SQL also stops lazy loading, so Party is present only
                // when the load options fetch it in the same query.
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = LoadOptions;

                result = dataContext.InvoiceSalespersons.Where(invoiceSalesPerson1 => invoiceSalesPerson1.InvoiceFK == invoiceId).Select(invoiceSalesPerson => invoiceSalesPerson).ToList();
            }
            
            return result;
        }

        public List<InvoiceSalesperson> FindBySalesPersonId(int salesPersonId)
        {
            List<InvoiceSalesperson> result = null;

            using (var dataContext = new LorraniaDataContext())
            {
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = LoadOptions;

                result = dataContext.InvoiceSalespersons.Where(invoiceSalesPerson1 => invoiceSalesPerson1.SalespersonFK == salesPersonId).Select(invoiceSalesPerson => invoiceSalesPerson).ToList();
            }

            return result;
        }
    }
}
