/*
 * Data access for InvoiceLineItemType records on top of BaseDao. Construction stores
 * SetupLoadOptions(null) in the inherited LoadOptions, and since that method adds no LoadWith
 * rules, loads through this DAO bring in no associated records.
 */
using System.Data.Linq;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.Invoices.Dao;
using System.Transactions;
using LinqKit;

namespace Lorrania.Persistence.Invoices.DaoImpl
{
    public class InvoiceLineItemTypeDao : BaseDao<InvoiceLineItemType>, IInvoiceLineItemTypeDao
    {
        #region constructor
        /// <summary>
        /// constructor 
        /// </summary>
        public InvoiceLineItemTypeDao()
        {
            // Provide default load options instance 
            LoadOptions = SetupLoadOptions(null);
        }
        #endregion constructor


        // ***********************************************
        //  Data Loading Options Section
        // ***********************************************

        #region SetUpDataLoadOptions

        public DataLoadOptions SetupLoadOptions(InvoiceLineItemTypeDataLoadOptions loadOptions)
        {
            // Nothing is registered on the new options whatever loadOptions holds, so the DAO's
            // default stays empty.
            var options = new DataLoadOptions();
            return options;
        }
        #endregion SetUpDataLoadOptions
    }
}
