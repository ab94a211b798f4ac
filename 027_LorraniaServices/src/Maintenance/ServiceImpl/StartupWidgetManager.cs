/*
 * Gives StartupWidget records the generic BaseManager operations and adds only the constructor,
 * which fetches an IStartupWidgetDao from DaoFactory and stores it in the inherited Dao.
 */
using System.Data.Linq;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.Services.Maintenance.Service;

namespace Lorrania.Services.Maintenance.ServiceImpl
{   
    public class StartupWidgetManager : BaseManager<StartupWidget>, IStartupWidgetManager
    {
        #region Constructors

        public StartupWidgetManager()
        {
            Dao = DaoFactory.GetInstance().GetDao<IStartupWidgetDao>();
        }

        #endregion
    }
}
