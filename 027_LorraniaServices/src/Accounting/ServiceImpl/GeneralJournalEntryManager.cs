/*
 * Handles general journal entries through BaseManager and adds one criteria search. The
 * constructor stores an IGeneralJournalEntryDao from DaoFactory in the inherited Dao, and
 * FindByCriteria casts it back to hand the criteria object straight to the DAO.
 */
#region

using System.Collections.Generic;
using Lorrania.BusinessObjects;
using Lorrania.Persistence;
using Lorrania.Persistence.Accounting.Dao;
using Lorrania.Persistence.AccountingParameters;
using Lorrania.Services.Accounting.Service;

#endregion

namespace Lorrania.Services.Accounting.ServiceImpl
{
    public class GeneralJournalEntryManager : BaseManager<GeneralJournalEntry>, IGeneralJournalEntryManager
    {
        #region Constructors

        public GeneralJournalEntryManager()
        {
            Dao = DaoFactory.GetInstance().GetDao<IGeneralJournalEntryDao>();
        }

        #endregion

        #region IGeneralJournalEntryManager Members

        public List<GeneralJournalEntry> FindByCriteria(GeneralJournalEntrySearchCriteria criteria)
        {
            // No filtering happens here; the DAO's list is returned as is.
            return ((IGeneralJournalEntryDao) Dao).FindByCriteria(criteria);
        }

        #endregion

        

    }
}
