/*
 * Gives ManifestStatus records a data-access class on the generic BaseDao whose load options are
 * fixed once, when the object is constructed.
 */
using System.Data.Linq;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.Invoices.Dao;
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.Invoices.DaoImpl
{
    public class ManifestStatusDao : BaseDao<ManifestStatus>, IManifestStatusDao
    {
        #region Constructors

        public ManifestStatusDao()
        {
            this.LoadOptions = this.SetupLoadOptions(null); 
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns a DataLoadOptions with no LoadWith rules, so ManifestStatus queries fetch no
        /// associations eagerly; the null the constructor passes is accepted.
        /// </summary>
        public DataLoadOptions SetupLoadOptions(ManifestStatusDataLoadOptions loadOptions)
        {
            DataLoadOptions dataLoadOptions = new DataLoadOptions();

            return dataLoadOptions;
        }

        #endregion

    }
}
