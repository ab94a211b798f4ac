/*
 * Stores users' work history records, each fetched together with its User by default. Save runs
 * inside a LorraniaTransaction. When the record being saved is flagged current, Save first clears
 * IsCurrent on every existing record of the same user and then saves through BaseDao. In both
 * branches the transaction is completed before returning.
 */
using System.Collections.Generic;
using System.Linq;
using Lorrania.BusinessObjects;
using CysaVio;
using System.Data.Linq;

namespace Lorrania.Persistence.HumanResource.DaoImpl
{
    public class HRWorkHistoryDao : BaseDao<HRWorkHistory>, Lorrania.Persistence.HumanResource.Dao.IHRWorkHistoryDao
    {
        public HRWorkHistoryDao()
        {
            LoadOptions = SetupLoadOptions(null);
        }

        #region IHRWorkHistoryDao Members

        public DataLoadOptions SetupLoadOptions(Lorrania.BusinessObjects.LoadOptions.HRWorkHistoryDataLoadOptions loadOptions)
        {
            DataLoadOptions loadopts = new DataLoadOptions();

            // When options are passed, User is loaded only if HRWorkHistory_User is set. When null
            // is passed, as the constructor does, User is always loaded.
            if (loadOptions != null)
            {
                if (loadOptions.HRWorkHistory_User)
                {
                    loadopts.LoadWith<Lorrania.BusinessObjects.HRWorkHistory>(obj => obj.User);
                }
            }
            else
            {
                loadopts.LoadWith<Lorrania.BusinessObjects.HRWorkHistory>(obj => obj.User);
            }
            return loadopts;
        }

        public override string Save(Lorrania.BusinessObjects.HRWorkHistory entity)
        {
            string MethodResult = string.Empty;

            using (LorraniaTransaction transaction = new LorraniaTransaction())
            {
                // Only a record flagged current triggers the reset of the user's other records. A
                // non-current record goes straight to base.Save.
                if (entity.IsCurrent == true)
                {
                    using (LorraniaDataContext dataContext = transaction.DataContext)
                    {
                        List<Lorrania.BusinessObjects.HRWorkHistory> workHistories = dataContext.HRWorkHistories
                            .Where(wh => wh.UserFK == entity.UserFK)
                            .ToList<Lorrania.BusinessObjects.HRWorkHistory>();

                        foreach (Lorrania.BusinessObjects.HRWorkHistory workHistory in workHistories)
                        {
                            workHistory.IsCurrent = false;
                        }

                        // The cleared flags are submitted before base.Save, and both writes run
                        // within the same LorraniaTransaction that is completed below.
                        dataContext.SubmitChanges();
                        base.Save(entity);
                    }
                }
                else
                {
                    base.Save(entity);
                }

                transaction.Complete();
            }

            // MethodResult is never reassigned, so Save returns an empty string in both branches.
            return MethodResult;
        }

        #endregion
    }
}
