/*
 * Serves emergency information records through a DAO from the DaoFactory singleton. It adds one
 * method that hands an HREmergencyInfoDataLoadOptions to the DAO and returns the LINQ to SQL
 * DataLoadOptions the DAO builds from it.
 */
using Lorrania.Services.HumanResource.Service;
using Lorrania.Persistence.HumanResource.Dao;
using Lorrania.Persistence;
using Lorrania.BusinessObjects;
using System.Data.Linq;
using Lorrania.BusinessObjects.LoadOptions;
namespace Lorrania.Services.HumanResource.ServiceImpl
{
    public class HREmergencyInfoManager : BaseManager<HREmergencyInfo>, IHREmergencyInfoManager
    {
        public HREmergencyInfoManager()
        {
            Dao = DaoFactory.GetInstance().GetDao<IHREmergencyInfoDao>();
        }

        #region Common Methods
        #endregion

        /* Custom Methods ...*/

        public DataLoadOptions SetupLoadOptions(HREmergencyInfoDataLoadOptions loadOptions)
        {
            // An InvalidCastException here means Dao was replaced by an object that is not an
            // IHREmergencyInfoDao.
            IHREmergencyInfoDao dao = (IHREmergencyInfoDao)Dao;
            return dao.SetupLoadOptions(loadOptions);
        }
    }
}
