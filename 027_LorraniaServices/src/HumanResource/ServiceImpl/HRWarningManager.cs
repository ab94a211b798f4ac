/*
 * Manages HRWarning records through BaseManager with the IHRWarningDao from DaoFactory, and
 * forwards load-option setup to that DAO.
 */
using Lorrania.Services.HumanResource.Service;
using Lorrania.BusinessObjects;
using Lorrania.Persistence.HumanResource.Dao;
using Lorrania.Persistence;
using Lorrania.Persistence.QueryParameters;
using Lorrania.BusinessObjects.LoadOptions;

namespace Lorrania.Services.HumanResource.ServiceImpl
{
    public class HRWarningManager : BaseManager<HRWarning>, IHRWarningManager
    {
        public HRWarningManager()
        {
            this.Dao = DaoFactory.GetInstance().GetDao<IHRWarningDao>();
        }

        /// <summary>
        /// The DataLoadOptions come entirely from the DAO. This method casts Dao and returns what
        /// the DAO builds.
        /// </summary>
        public System.Data.Linq.DataLoadOptions SetupLoadOptions(HRWarningDataLoadOptions loadOptions)
        {
            IHRWarningDao dao = (IHRWarningDao)this.Dao;
            return dao.SetupLoadOptions(loadOptions);
        }
    }
}
