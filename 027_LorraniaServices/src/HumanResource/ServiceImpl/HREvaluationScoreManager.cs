/*
 * Serves HREvaluationScore objects by handing calls to the DAO that the constructor takes from
 * DaoFactory. Each method casts the inherited Dao to IHREvaluationScoreDao and returns the DAO's
 * result unchanged.
 */
using System.Collections.Generic;
using System.Data.Linq;

using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence;
using Lorrania.Persistence.HumanResource.Dao;
using Lorrania.Services.HumanResource.Service;

namespace Lorrania.Services.HumanResource.ServiceImpl
{
    /// <summary>
    /// Description: Business method of the HREvaluationScore Domain.
    /// </summary>
    public class HREvaluationScoreManager : BaseManager<HREvaluationScore>, IHREvaluationScoreManager
    {
        public HREvaluationScoreManager()
        {
            // This must run before any other member is used, since both methods below cast this
            // Dao field to IHREvaluationScoreDao.
            Dao = DaoFactory.GetInstance().GetDao<IHREvaluationScoreDao>();
        }

        public DataLoadOptions SetupLoadOptions(HREvaluationScoreDLO loadOptions)
        {
            IHREvaluationScoreDao dao = (IHREvaluationScoreDao)Dao;

            return dao.SetupLoadOptions(loadOptions);
        }

        public List<HREvaluationScore> FindByHREvaluation(HREvaluation eval)
        {
            IHREvaluationScoreDao dao = (IHREvaluationScoreDao)Dao;

            return dao.FindByHREvaluation(eval);
        }
    }
}
