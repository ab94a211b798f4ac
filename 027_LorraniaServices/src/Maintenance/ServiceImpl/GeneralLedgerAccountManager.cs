/*
 * Imports general ledger accounts. Each ImportAccountItem either becomes a new account or
 * overwrites the fields of the stored account with the same Id, depending on its IsDuplicated
 * flag. The result is saved through the GeneralLedgerAccountDao fetched from DaoFactory in the
 * constructor, and account types are resolved from the CachedData type list.
 */
using System.Linq;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Persistence;
using Lorrania.Persistence.Maintenance.DaoImpl;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.ImportExport;
using Lorrania.Services.Cache;

namespace Lorrania.Services.Maintenance.ServiceImpl
{
    /// <summary>
    /// Summary description for GeneralLedgerAccountManager
    /// </summary>
    public class GeneralLedgerAccountManager : BaseManager<GeneralLedgerAccount>, IGeneralLedgerAccountManager
    {
        private GeneralLedgerAccountDao _dao;

        public GeneralLedgerAccountManager()
        {
            // The direct cast requires the factory to return the concrete GeneralLedgerAccountDao;
            // any other IGeneralLedgerAccountDao implementation throws InvalidCastException here.
            _dao = (GeneralLedgerAccountDao)Lorrania.Persistence.DaoFactory.GetInstance().GetDao<IGeneralLedgerAccountDao>();
            _baseDao = _dao;
        }

        #region Import

        public string ImportAccount(ImportAccountItem t)
        {
            if (!t.IsDuplicated)
            {
                GeneralLedgerAccountDao dao = (GeneralLedgerAccountDao)Dao;
                GeneralLedgerAccount item = new GeneralLedgerAccount();

                item.Description = t.Description;
                item.AccountNumber = t.AccountNumber;
                // FirstOrDefault leaves the account type null when no cached type has an Id equal
                // to t.AccountType.
                item.GeneralLedgerAccountType = CachedData.GeneralLedgerAccountTypeList.Where(acctType1 => acctType1.Id == t.AccountType).FirstOrDefault();

                string itemSaveResult = dao.Save(item);
                // A non-empty string from Save is returned to the caller unchanged; an empty one
                // falls through to the final return of "".
                if (itemSaveResult.Length > 0)
                {
                    return itemSaveResult;
                }
            }
            else
            {
                GeneralLedgerAccountDao dao = (GeneralLedgerAccountDao)Dao;
                GeneralLedgerAccount item = dao.FindById(t.Id);

                item.Description = t.Description;
                item.AccountNumber = t.AccountNumber;
                item.GeneralLedgerAccountType = CachedData.GeneralLedgerAccountTypeList.Where(acctType1 => acctType1.Id == t.AccountType).FirstOrDefault();

                // Only the update path flags the loaded record as changed before saving.
                item.IsChanged = true;
                string itemSaveResult = dao.Save(item);
                if (itemSaveResult.Length > 0)
                {
                    return itemSaveResult;
                }
            }

            return "";
        }

        #endregion

    }
}
