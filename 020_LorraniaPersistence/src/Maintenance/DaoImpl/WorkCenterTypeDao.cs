/*
 * Provides WorkCenterType data access through BaseDao<WorkCenterType>, with the inherited
 * LoadOptions set to an empty DataLoadOptions at construction.
 */
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.BusinessObjects;
using Lorrania.Persistence.Maintenance.Dao;
using System.Linq.Expressions;
using System.Data.Linq;

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    public class WorkCenterTypeDao : BaseDao<WorkCenterType>, IWorkCenterTypeDao
    {
        public WorkCenterTypeDao()
        {
            LoadOptions = SetupLoadOptions(null);
        }


       /// <summary>
       /// Ignores its argument, null included, and returns a new set that requests no related
       /// entities.
       /// </summary>
       public DataLoadOptions SetupLoadOptions(WorkCenterTypeDataLoadOptions loadOptions)
       {
           DataLoadOptions _dataLoadOptions = new DataLoadOptions();

           return _dataLoadOptions;
       }


    }
}
