using System.Data;
using Lorrania.BusinessObjects;
using Lorrania.Persistence;
using Lorrania.Persistence.Query.Dao;
using Lorrania.Services.Query.Service;
using Lorrania.Persistence.QueryParameters;


namespace Lorrania.Services.Query.ServiceImpl
{
    /// <summary>
    /// This service handles all method invocations for QualityControl .
    /// </summary>
    public class QualityControlQueryManager : BaseManager<QualityControl>, IQualityControlQueryManager
    {
        /// <summary>
        /// This is an empty constructor that just inherits the base CTOR and sets the DAO.
        /// </summary>
        public QualityControlQueryManager()
            : base()
        {
            this.Dao = DaoFactory.GetInstance().GetDao<IQualityControlQueryDao>();
        }

        /// <summary>
        /// Finds a list of QualityControls by searching.
        /// </summary>
        /// <param name="criteria">Criteria.</param>
        /// <returns>DataTable of QualityControls matching the criteria of QualityControl.</returns>
        public DataTable FindByCondition(QualityControlSearchCriteria criteria)
        {
            IQualityControlQueryDao dao = (IQualityControlQueryDao)this.Dao;
            return dao.FindByCondition(criteria);
        }
    }
}
