/*
 * Manages HREvaluationType records through BaseManager with the factory-supplied
 * IHREvaluationTypeDao, and passes load-option setup straight to that DAO.
 */
using Lorrania.Services.HumanResource.Service;
using Lorrania.BusinessObjects;
using Lorrania.Persistence.HumanResource.Dao;
using Lorrania.Persistence;
using Lorrania.Persistence.QueryParameters;
using Lorrania.BusinessObjects.LoadOptions;

namespace Lorrania.Services.HumanResource.ServiceImpl
{
    public class HREvaluationTypeManager : BaseManager<HREvaluationType>, IHREvaluationTypeManager
    {
        public HREvaluationTypeManager()
        {
            this.Dao = DaoFactory.GetInstance().GetDao<IHREvaluationTypeDao>();
        }

        /// <summary>
        /// The DAO builds the DataLoadOptions from HREvaluationTypeDLO, and this method returns
        /// them unchanged. The cast fails if Dao is another DAO type.
        /// </summary>
        public System.Data.Linq.DataLoadOptions SetupLoadOptions(HREvaluationTypeDLO loadOptions)
        {
            IHREvaluationTypeDao dao = (IHREvaluationTypeDao)this.Dao;
            return dao.SetupLoadOptions(loadOptions);
        }
    }
}
