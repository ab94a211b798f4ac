/*
 * Gives HRTraining objects the shared BaseManager operations, backed by an IHRTrainingDao from
 * DaoFactory, and turns HRTraining load options into LINQ to SQL DataLoadOptions through that DAO.
 */
using System.Data.Linq;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence;
using Lorrania.Persistence.HumanResource.Dao;
using Lorrania.Services.HumanResource.Service;

namespace Lorrania.Services.HumanResource.ServiceImpl
{
    /// <summary>
    /// Description: Business logic of the HRTraining Domain.
    /// </summary>
    public class HRTrainingManager : BaseManager<HRTraining>, IHRTrainingManager
    {
        public HRTrainingManager()
        {
            Dao = DaoFactory.GetInstance().GetDao<IHRTrainingDao>();
        }

        /// <summary>
        /// This typed overload sits beside the base SetupLoadOptions. The DAO builds the
        /// DataLoadOptions, and they are returned as they are.
        /// </summary>
        public DataLoadOptions SetupLoadOptions(HRTrainingDataLoadOptions loadOptions)
        {
            IHRTrainingDao dao = (IHRTrainingDao)Dao;

            return dao.SetupLoadOptions(loadOptions);
        }
    }
}
