/*
 * Offers FailureType data access through the DAO that the constructor requests from DaoFactory.
 */
using System.Data.Linq;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.Persistence;

namespace Lorrania.Services.Maintenance.ServiceImpl
{
    public class FailureTypeManager : BaseManager<FailureType>, IFailureTypeManager
    {
        public FailureTypeManager()
        {
            this.Dao = DaoFactory.GetInstance().GetDao<IFailureTypeDao>();
        }

        /// <summary>
        /// Returns the LINQ to SQL DataLoadOptions that the DAO builds from the
        /// FailureTypeDataLoadOptions.
        /// </summary>
        public System.Data.Linq.DataLoadOptions SetupLoadOptions(FailureTypeDataLoadOptions loadOptions)
        {
            var dao = (IFailureTypeDao)this.Dao;
            return dao.SetupLoadOptions(loadOptions);
        }
    }
}
