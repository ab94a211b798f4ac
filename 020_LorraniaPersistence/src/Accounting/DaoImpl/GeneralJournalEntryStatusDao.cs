/*
 * Declares data-access classes for the general journal entry and bill payment status entities;
 * each builds on the generic BaseDao and sets its LoadOptions at construction from
 * SetupLoadOptions called with null.
 */
using Lorrania.Persistence.Accounting.Dao;
using System.Data.Linq;
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.Accounting.DaoImpl
{
    public class GeneralJournalEntryStatusDao : BaseDao<GeneralJournalEntryStatus>, IGeneralJournalEntryStatusDao
    {
        #region Constructors

        public GeneralJournalEntryStatusDao()
        {
            this.LoadOptions = this.SetupLoadOptions(null); 
        }

        #endregion

    }

    public class BillPaymentStatusDao : BaseDao<BillPaymentStatus>, IBillPaymentStatusDao
    {
        #region Constructors

        public BillPaymentStatusDao()
        {
            this.LoadOptions = this.SetupLoadOptions(null); 
        }

        #endregion

    }
}
