/*
 * Serves general ledger account types. The constructor sets the inherited Dao from the DaoFactory
 * singleton, and the class declares nothing else.
 */
using Lorrania.Services.Maintenance.Service;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.Persistence;
using Lorrania.BusinessObjects;
using System.Data.Linq;
using Lorrania.BusinessObjects.LoadOptions;
namespace Lorrania.Services.Maintenance.ServiceImpl
{
    public class GeneralLedgerAccountTypeManager : BaseManager<GeneralLedgerAccountType>, IGeneralLedgerAccountTypeManager
    {
        public GeneralLedgerAccountTypeManager()
        {
            Dao = DaoFactory.GetInstance().GetDao<IGeneralLedgerAccountTypeDao>();
        }

        #region Common Methods
        #endregion
        
        /* Custom Methods ...*/
    }
}
