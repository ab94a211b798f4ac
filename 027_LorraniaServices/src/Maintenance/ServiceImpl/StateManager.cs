/*
 * Connects state records to their DAO from the shared factory. The class declares only a
 * constructor, leaving all other operations to BaseManager.
 */
using Lorrania.Services.Maintenance.Service;
using Lorrania.BusinessObjects;
using System.Data.Linq;
using Lorrania.Persistence;
using Lorrania.Persistence.Maintenance.Dao;

namespace Lorrania.Services.Maintenance.ServiceImpl
{
    public class StateManager : BaseManager<State>, IStateManager
    {
        #region Constructors

        public StateManager()
        {
            this.Dao = DaoFactory.GetInstance().GetDao<IStateDao>();
        }
        
        #endregion
    }
}
