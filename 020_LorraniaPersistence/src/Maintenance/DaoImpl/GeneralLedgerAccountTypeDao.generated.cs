/*
 * Completes GeneralLedgerAccountTypeDao as a BaseDao<GeneralLedgerAccountType> that implements
 * IGeneralLedgerAccountTypeDao. Its constructor fills LoadOptions from SetupLoadOptions(null).
 * That method never reads its argument and always returns an empty DataLoadOptions, so no related
 * rows are fetched along with these records.
 */
using System.Data.Linq;
using Lorrania.Persistence.QueryParameters;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;

#pragma warning disable 1591        // disable warning for missing xml code comments

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    public partial class GeneralLedgerAccountTypeDao : BaseDao<GeneralLedgerAccountType>, 
        Lorrania.Persistence.Maintenance.Dao.IGeneralLedgerAccountTypeDao
    {
        public GeneralLedgerAccountTypeDao() : base()
        {
            LoadOptions = SetupLoadOptions(null);
        }
    
        public DataLoadOptions SetupLoadOptions(GeneralLedgerAccountTypeDataLoadOptions loadOptions)
        {
            var dataLoadOptions = new DataLoadOptions();
    
            return dataLoadOptions;
        }
    }
}
