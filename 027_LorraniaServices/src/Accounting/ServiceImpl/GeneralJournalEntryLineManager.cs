/*
 * Serves general journal entry lines. The constructor takes the DAO from the DaoFactory singleton,
 * and the one lookup by parent entry id goes straight to that DAO.
 */
using System.Collections.Generic;
using Lorrania.Services.Accounting.Service;
using Lorrania.Persistence.Accounting.Dao;
using Lorrania.Persistence;
using Lorrania.BusinessObjects;
using Lorrania.Persistence.Accounting.DaoImpl;
using System.Data.Linq;
using Lorrania.BusinessObjects.LoadOptions;
namespace Lorrania.Services.Accounting.ServiceImpl
{
    public class GeneralJournalEntryLineManager : BaseManager<GeneralJournalEntryLine>, IGeneralJournalEntryLineManager
    {
        public GeneralJournalEntryLineManager()
        {
            Dao = DaoFactory.GetInstance().GetDao<IGeneralJournalEntryLineDao>();
        }

        #region Common Methods
        #endregion

        /* Custom Methods ...*/
        
        public List<GeneralJournalEntryLine> FindByGeneralJournalEntryId(int id)
        {
            // The id is passed on unchecked, so what an unknown id returns is up to the DAO.
            IGeneralJournalEntryLineDao dao = (IGeneralJournalEntryLineDao)Dao;
            return dao.FindByGeneralJournalEntryId(id);
        }
    }
}
