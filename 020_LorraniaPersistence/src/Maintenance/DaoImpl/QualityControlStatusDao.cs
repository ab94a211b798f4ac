using CysaVio;
using System.Data.Linq;
using Lorrania.BusinessObjects;
using System.Transactions;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.Maintenance.Dao;

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    /// <summary>
    /// implements IQualityControlStatusDao interface
    /// </summary>
    public class QualityControlStatusDao : BaseDao<QualityControlStatus>, IQualityControlStatusDao
    {

        /// <summary>
        /// constructor
        /// </summary>
        public QualityControlStatusDao()
        {
            LoadOptions = SetupLoadOptions(null);
        }
     
        /// <summary>
        /// setup the Data load Options according to the loadOptions
        /// </summary>
        /// <param name="loadOptions">Load Options</param>
        /// <returns>DataLoadOptions</returns>
        public DataLoadOptions SetupLoadOptions(QualityControlStatusDataLoadOptions loadOptions)
        {
            DataLoadOptions dlo = new DataLoadOptions();

            return dlo;
        }
    }
}
