/*
 * Serves work history records through a DAO from the DaoFactory singleton. Its only custom method
 * passes an HRWorkHistoryDataLoadOptions to the DAO and returns the LINQ to SQL DataLoadOptions
 * the DAO builds from it.
 */
using Lorrania.Services.HumanResource.Service;
using Lorrania.Persistence.HumanResource.Dao;
using Lorrania.Persistence;
using Lorrania.BusinessObjects;
using Lorrania.Persistence.Maintenance.DaoImpl;
using System.Data.Linq;
using Lorrania.BusinessObjects.LoadOptions;
namespace Lorrania.Services.HumanResource.ServiceImpl
{
    public class HRWorkHistoryManager : BaseManager<HRWorkHistory>, IHRWorkHistoryManager
    {
        public HRWorkHistoryManager()
        {
            Dao = DaoFactory.GetInstance().GetDao<IHRWorkHistoryDao>();
        }

        #region Common Methods
        #endregion

        /* Custom Methods ...*/
        public DataLoadOptions SetupLoadOptions(HRWorkHistoryDataLoadOptions loadOptions)
        {
            // Nothing is checked here: the DAO alone decides how the options object is read.
            IHRWorkHistoryDao dao = (IHRWorkHistoryDao)Dao;
            return dao.SetupLoadOptions(loadOptions);
        }
    }
}
