/*
 * Supplies HRAdditionalInfo data access through a DAO that the constructor fetches once from
 * DaoFactory and keeps in the inherited Dao.
 */
using Lorrania.BusinessObjects;
using Lorrania.Persistence;
using Lorrania.Persistence.HumanResource.Dao;
using Lorrania.Services.HumanResource.Service;
using Lorrania.BusinessObjects.LoadOptions;
using System.Data.Linq;

namespace Lorrania.Services.HumanResource.ServiceImpl
{
    public class HRAdditionalInfoManager : BaseManager<HRAdditionalInfo>, IHRAdditionalInfoManager
    {
        public HRAdditionalInfoManager()
        {
            this.Dao = DaoFactory.GetInstance().GetDao<IHRAdditionalInfoDao>();
        }


        /// <summary>
        /// Returns the LINQ to SQL DataLoadOptions that the DAO builds from the caller's
        /// HRAdditionalInfoDataLoadOptions.
        /// </summary>
        public DataLoadOptions SetupLoadOptions(HRAdditionalInfoDataLoadOptions loadOptions)
        {
            var dao = (IHRAdditionalInfoDao)this.Dao;
            return dao.SetupLoadOptions(loadOptions);
        }
    }
}
