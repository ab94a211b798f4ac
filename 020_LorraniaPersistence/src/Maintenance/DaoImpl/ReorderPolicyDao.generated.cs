/*
 * Completes ReorderPolicyDao as a BaseDao<ReorderPolicy> implementing IReorderPolicyDao. The
 * constructor sets LoadOptions from SetupLoadOptions(null), which ignores its argument and returns
 * a DataLoadOptions without LoadWith rules, so nothing is eager-loaded with a ReorderPolicy.
 */
using System.Data.Linq;
using Lorrania.Persistence.QueryParameters;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;

#pragma warning disable 1591        // disable warning for missing xml code comments

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    public partial class ReorderPolicyDao : BaseDao<ReorderPolicy>, 
        Lorrania.Persistence.Maintenance.Dao.IReorderPolicyDao
    {
        public ReorderPolicyDao() : base()
        {
            LoadOptions = SetupLoadOptions(null);
        }
    
        public DataLoadOptions SetupLoadOptions(ReorderPolicyDataLoadOptions loadOptions)
        {
            var dataLoadOptions = new DataLoadOptions();
    
            return dataLoadOptions;
        }
    }
}
