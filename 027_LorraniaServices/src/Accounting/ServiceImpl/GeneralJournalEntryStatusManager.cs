/*
 * Manager for GeneralJournalEntryStatus records with no logic of its own. Its constructor binds
 * the inherited Dao to the IGeneralJournalEntryStatusDao from the DaoFactory singleton, and
 * everything else comes from BaseManager.
 */
using Lorrania.BusinessObjects;
using Lorrania.Persistence;
using Lorrania.Persistence.Accounting.Dao;
using Lorrania.Services.Accounting.Service;

namespace Lorrania.Services.Accounting.ServiceImpl
{
    public class GeneralJournalEntryStatusManager : BaseManager<GeneralJournalEntryStatus>, IGeneralJournalEntryStatusManager
    {
        #region Constructors
        public GeneralJournalEntryStatusManager()
            : base()
        {
            this.Dao = Persistence.DaoFactory.GetInstance().GetDao<IGeneralJournalEntryStatusDao>();
        }
        #endregion
        #region GeneralJournalEntryStatus Logic

        #endregion
    }
}
