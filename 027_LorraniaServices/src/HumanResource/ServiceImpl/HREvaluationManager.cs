/*
 * Manager for HREvaluation entities whose constructor binds the inherited Dao to IHREvaluationDao
 * from DaoFactory. Its one extra member hands load-option setup to that DAO.
 */
using System.Transactions;
using System.Data.Linq;

using Lorrania.Persistence;
using Lorrania.Persistence.Accounting.Dao;
using Lorrania.Persistence.HumanResource.Dao;
using Lorrania.BusinessObjects;
using Lorrania.Services.HumanResource.Service;
using Lorrania.BusinessObjects.LoadOptions;

namespace Lorrania.Services.HumanResource.ServiceImpl
{
    public class HREvaluationManager : BaseManager<HREvaluation>,  IHREvaluationManager
    {

        #region IHREvaluationManager Members

        public HREvaluationManager()
        {
            Dao = DaoFactory.GetInstance().GetDao<IHREvaluationDao>();
        }

        /// <summary>
        /// The cast succeeds only while Dao still holds the IHREvaluationDao set in the
        /// constructor; the DataLoadOptions comes straight from the DAO.
        /// </summary>
        public DataLoadOptions SetupLoadOptions(HREvaluationDataLoadOptions loadOptions)
        {
            IHREvaluationDao dao = (IHREvaluationDao)Dao;
            DataLoadOptions dlo = dao.SetupLoadOptions(loadOptions);
            return dlo;
        }

        #endregion
    }
}
