using Lorrania.BusinessObjects;
using Lorrania.Persistence.HumanResource.Dao;
using System.Data.Linq;
using System.Linq.Expressions;
using System.Transactions;
using Lorrania.BusinessObjects.LoadOptions;

namespace Lorrania.Persistence.HumanResource.DaoImpl
{
    /// <summary>
    /// The DaoImpl class corresponding to the 'HRCertificate' domain class.
    /// </summary>
    public class HRCertificateDao : BaseDao<HRCertificate>, IHRCertificateDao
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="HRCertificateDao" /> class.
        /// </summary>
        public HRCertificateDao()
        {
            this.LoadOptions = this.SetupLoadOptions(null);
        }

        /// <summary>
        /// Sets up the load options.
        /// </summary>
        /// <param name="loadOptions">The load options.</param>
        /// <returns></returns>
        public DataLoadOptions SetupLoadOptions(HRCertificateDataLoadOptions loadOptions)
        {
            DataLoadOptions newLoadOptions = new DataLoadOptions();
            if (loadOptions != null)
            {
                if (loadOptions.HRCertificateLoadWithUser)
                {
                    newLoadOptions.LoadWith<HRCertificate>(obj => obj.User);
                }
                if (loadOptions.HRCertificateLoadWithUserCodeItem)
                {
                    newLoadOptions.LoadWith<HRCertificate>(obj => obj.UserCodeItem);
                }
            }
            else
            {
                newLoadOptions.LoadWith<HRCertificate>(obj => obj.User);
                newLoadOptions.LoadWith<HRCertificate>(obj => obj.UserCodeItem);
            }

            return newLoadOptions;
        }
    }
}
