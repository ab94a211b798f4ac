using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.Invoices.Dao;
using System.Transactions;
using LinqKit;

namespace Lorrania.Persistence.Invoices.DaoImpl
{
    public class InvoicePaymentDao : BaseDao<InvoicePayment>, IInvoicePaymentDao
    {
        #region constructor
        public InvoicePaymentDao()
        {
            // Provide default load options instance 
            LoadOptions = SetupLoadOptions(null);
        }
        #endregion constructor


        // ***********************************************
        //  Data Loading Options Section
        // ***********************************************

        #region SetUpDataLoadOptions
        /// <summary>
        /// Establish any record relationships that need to be established when the record is loaded
        /// </summary>
        /// <param name="loadOptions"></param>
        /// <returns></returns>
        public DataLoadOptions SetupLoadOptions(InvoicePaymentDataLoadOptions loadOptions)
        {
            var options = new DataLoadOptions();
            return options;
        }
        #endregion SetUpDataLoadOptions

        // ***********************************************
        // Collection Property File Section
        // ***********************************************

        #region FindByInvoiceId
        /// <summary>
        /// Find a record(s) by the given invoiceId
        /// </summary>
        /// <param name="invoiceId"></param>
        /// <returns>InvoicePaymentList</returns>
        public List<InvoicePayment> FindByInvoiceId(int invoiceId)
        {
            //new up a list
            List<InvoicePayment> list = null;

            using (var dataContext = new LorraniaDataContext())
            {
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = LoadOptions;

                var invoicePaymentQuery = from invoicePayment1 in dataContext.InvoicePayments
                                     where invoicePayment1.InvoiceFK == invoiceId
                                     select invoicePayment1;

                list = invoicePaymentQuery.ToList();
            }
            //return the list
            return list;

        }
        #endregion FindByInvoiceId
    }
}
