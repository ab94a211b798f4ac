/*
 * Completes ProjectStatusDao on BaseDao<ProjectStatus>. Its constructor takes LoadOptions from the
 * base class's SetupLoadOptions(null), not from the overload declared here. That overload returns
 * an empty DataLoadOptions whatever it is passed.
 */
using System.Data.Linq;
using Lorrania.Persistence.QueryParameters;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;

#pragma warning disable 1591        // disable warning for missing xml code comments

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    public partial class ProjectStatusDao : BaseDao<ProjectStatus>, 
        Lorrania.Persistence.Maintenance.Dao.IProjectStatusDao
    {
        public ProjectStatusDao() : base()
        {
            LoadOptions = base.SetupLoadOptions(null);
        }
    
        public DataLoadOptions SetupLoadOptions(ProjectStatusDataLoadOptions loadOptions)
        {
            var dataLoadOptions = new DataLoadOptions();
    
            return dataLoadOptions;
        }
    }
}
