/*
 * Data access for InvoiceStatus records via BaseDao. The constructor assigns
 * SetupLoadOptions(null) to the inherited LoadOptions, which gives queries an empty
 * DataLoadOptions with no eager-loaded associations.
 */
using System.Data.Linq;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.Invoices.Dao;
using System.Transactions;
using LinqKit;

namespace Lorrania.Persistence.Invoices.DaoImpl
{
    public class InvoiceStatusDao : BaseDao<InvoiceStatus>, IInvoiceStatusDao
    {
        public InvoiceStatusDao()
        {
            // Provide default load options instance 
            LoadOptions = SetupLoadOptions(null);            
        }

        // ***********************************************
        //  Data Loading Options Section
        // ***********************************************

        #region SetUpDataLoadOptions

        public DataLoadOptions SetupLoadOptions(InvoiceStatusDataLoadOptions loadOptions)
        {
            // Returned unchanged, so the loadOptions argument has no effect on what is loaded.
            var options = new DataLoadOptions();
            return options;
        }
        #endregion SetUpDataLoadOptions
    }
}
