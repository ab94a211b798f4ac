/*
 * Data access object for CertificationType records, built on BaseDao.
 */
namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    using System.Data.Linq;
    using Lorrania.BusinessObjects;
    using Lorrania.Persistence.Maintenance.Dao;

    public class CertificationTypeDao : BaseDao<CertificationType>, ICertificationTypeDao
    {
        public CertificationTypeDao()
        {
            LoadOptions = SetupLoadOptions(null);
        }

        /// <summary>
        /// The argument is ignored: any options passed, including the constructor's null, give an
        /// empty DataLoadOptions with no eager loading.
        /// </summary>
        public DataLoadOptions SetupLoadOptions(BusinessObjects.LoadOptions.CertificationTypeDataLoadOptions loadOptions)
        {
            DataLoadOptions dataLoadOptions = new DataLoadOptions();
            
            return dataLoadOptions;
        }
    }
}
