/*
 * Query manager that returns labor collection report data as untyped DataTables rather than as
 * entities, although its base type is BaseManager<WorkOrderCollection>. The constructor binds Dao
 * to ILaborCollectionQueryDao, and both report methods cast to it and pass the criteria through.
 */
using System.Data;

using Lorrania.Persistence;
using Lorrania.Persistence.Query.Dao;
using Lorrania.BusinessObjects;
using Lorrania.Services.Query.Service;
using Lorrania.Persistence.QueryParameters;

namespace Lorrania.Services.Query.ServiceImpl
{
    public class LaborCollectionQueryManager : BaseManager<WorkOrderCollection>,  ILaborCollectionQueryManager
    {
        #region ILaborCollectionQueryManager Members

        public LaborCollectionQueryManager()
        {
            Dao = DaoFactory.GetInstance().GetDao<ILaborCollectionQueryDao>();
        }

        /// <summary>
        /// Takes the report-specific LaborCollectionReportSearchCriteria; the DAO query defines the
        /// columns of the returned table.
        /// </summary>
        public DataTable FindByCondition(LaborCollectionReportSearchCriteria criteria)
        {
            ILaborCollectionQueryDao dao = (ILaborCollectionQueryDao)Dao;
            return dao.FindByCondition(criteria);
        }      

        /// <summary>
        /// Takes the general SearchCriteria type, unlike FindByCondition, so the two criteria
        /// objects are not interchangeable.
        /// </summary>
        public DataTable FindLaborEfficiencyReportByCondition(SearchCriteria criteria)
        {
            ILaborCollectionQueryDao dao = (ILaborCollectionQueryDao)Dao;
            return dao.FindLaborEfficiencyReportByCondition(criteria);
        }

        #endregion
    }
}
