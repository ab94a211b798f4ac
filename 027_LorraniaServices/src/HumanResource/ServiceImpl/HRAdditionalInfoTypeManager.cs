/*
 * Supplies HRAdditionalInfoType data access through the DAO that the constructor requests from
 * DaoFactory.
 */
using Lorrania.BusinessObjects;
using Lorrania.Persistence;
using Lorrania.Persistence.HumanResource.Dao;
using Lorrania.Services.HumanResource.Service;
using Lorrania.BusinessObjects.LoadOptions;
using System.Data.Linq;

namespace Lorrania.Services.HumanResource.ServiceImpl
{
    public class HRAdditionalInfoTypeManager : BaseManager<HRAdditionalInfoType>, IHRAdditionalInfoTypeManager
    {
        public HRAdditionalInfoTypeManager()
        {
            this.Dao = DaoFactory.GetInstance().GetDao<IHRAdditionalInfoTypeDao>();
        }

        /// <summary>
        /// Only casts Dao and returns the LINQ to SQL DataLoadOptions that the DAO builds from the
        /// given options object.
        /// </summary>
        public DataLoadOptions SetupLoadOptions(HRAdditionalInfoTypeDataLoadOptions loadOptions)
        {
            var dao = (IHRAdditionalInfoTypeDao)this.Dao;
            return dao.SetupLoadOptions(loadOptions);
        }
    }
}
