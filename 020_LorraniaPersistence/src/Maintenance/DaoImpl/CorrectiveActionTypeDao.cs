/*
 * Data access object for CorrectiveActionType whose load options come from a SetupLoadOptions that
 * eagerly loads no associations.
 */
using Lorrania.BusinessObjects;
using System.Data.Linq;

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    public class CorrectiveActionTypeDao : BaseDao<CorrectiveActionType>, Lorrania.Persistence.Maintenance.Dao.ICorrectiveActionTypeDao
    {
        public CorrectiveActionTypeDao()
        {
            LoadOptions = SetupLoadOptions(null);
        }

        /// <summary>
        /// The argument is ignored, and the returned options are always empty.
        /// </summary>
        public DataLoadOptions SetupLoadOptions(BusinessObjects.LoadOptions.CorrectiveActionTypeDataLoadOptions loadOptions)
        {
            DataLoadOptions options = new DataLoadOptions();
            return options;
        }

    }
}
