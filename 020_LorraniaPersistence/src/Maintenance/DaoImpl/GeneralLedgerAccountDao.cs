/*
 * Builds the LINQ to SQL eager-loading rules for GeneralLedgerAccount queries and stores them in
 * the inherited LoadOptions when the DAO is constructed. A caller-supplied option object picks
 * which related records are fetched with each account, and passing null selects both.
 */
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.Maintenance.Dao;
using System.Data.Linq;
using System.Data.SqlClient;
using System.Linq.Expressions;
using System.Transactions;

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    public class GeneralLedgerAccountDao : BaseDao<GeneralLedgerAccount>, IGeneralLedgerAccountDao
    {
        #region Constructors

        // constructors
        public GeneralLedgerAccountDao()
        {
            // Null selects the default rules, so a new DAO eagerly loads Division and
            // GeneralLedgerAccountType with every account.
            LoadOptions = SetupLoadOptions(null);
        }

        #endregion

        #region Implementation of IGeneralLedgerAccountDao

        #endregion

        public DataLoadOptions SetupLoadOptions(GeneralLedgerAccountDataLoadOptions loadOptions)
        {
            DataLoadOptions dataLoadOptions = new DataLoadOptions();

            // Each flag adds its relation independently, so an option object with both flags false
            // yields empty rules and neither relation is fetched together with the account.
            if (loadOptions != null)
            {
                if (loadOptions.DivisionLoadWithGeneralLedgerAccount)
                    dataLoadOptions.LoadWith<GeneralLedgerAccount>(generalLedgerAccount1 => generalLedgerAccount1.Division);

                if (loadOptions.GeneralLedgerAccountTypeLoadWithGeneralLedgerAccount)
                    dataLoadOptions.LoadWith<GeneralLedgerAccount>(generalLedgerAccount1 => generalLedgerAccount1.GeneralLedgerAccountType);
            }
            else
            {
                // default load options
                dataLoadOptions.LoadWith<GeneralLedgerAccount>(generalLedgerAccount1 => generalLedgerAccount1.Division);
                dataLoadOptions.LoadWith<GeneralLedgerAccount>(generalLedgerAccount1 => generalLedgerAccount1.GeneralLedgerAccountType);
            }


            return dataLoadOptions;
        }
    }
}
