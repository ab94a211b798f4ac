/*
 * Gives callers HREvaluationCategory data access. The constructor stores a DAO from DaoFactory,
 * and both methods cast the inherited Dao to IHREvaluationCategoryDao and return whatever it
 * produces.
 */
using System.Collections.Generic;
using Lorrania.BusinessObjects;
using Lorrania.Persistence;
using Lorrania.Persistence.HumanResource.Dao;
using Lorrania.Services.HumanResource.Service;
using Lorrania.BusinessObjects.LoadOptions;
using System.Data.Linq;

namespace Lorrania.Services.HumanResource.ServiceImpl
{
    public class HREvaluationCategoryManager : BaseManager<HREvaluationCategory>, IHREvaluationCategoryManager
    {
        public HREvaluationCategoryManager()
        {
            this.Dao = DaoFactory.GetInstance().GetDao<IHREvaluationCategoryDao>();
        }

        /// <summary>
        /// Returns the LINQ to SQL DataLoadOptions that the DAO builds from the
        /// HREvaluationCategoryDLO options.
        /// </summary>
        public DataLoadOptions SetupLoadOptions(HREvaluationCategoryDLO loadOptions)
        {
            var dao = (IHREvaluationCategoryDao)this.Dao;
            return dao.SetupLoadOptions(loadOptions);
        }

        /// <summary>
        /// Hands the HREvaluationType value to the DAO unchanged.
        /// </summary>
        public List<HREvaluationCategory> FindByEvaluationType(HREvaluationType type)
        {
            var dao = (IHREvaluationCategoryDao)this.Dao;
            return dao.FindByEvaluationType(type);
        }
    }
}
