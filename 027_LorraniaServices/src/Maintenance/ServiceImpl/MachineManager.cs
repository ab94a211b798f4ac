/*
 * Service-layer manager for Machine records that forwards load-option setup and work center
 * lookups to IMachineDao after casting the inherited Dao.
 */
using System.Collections.Generic;
using System.Data.Linq;
using System.Data.Linq.SqlClient;
using Lorrania.Services.Maintenance.Service;
using Lorrania.BusinessObjects;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence;

namespace Lorrania.Services.Maintenance.ServiceImpl
{
    public class MachineManager : BaseManager<Machine>, IMachineManager
    {

        #region Constructor
        /// <summary>
        /// Constructor 
        /// </summary>
        public MachineManager()
        {
            //Set Dao
            this.Dao = DaoFactory.GetInstance().GetDao<Lorrania.Persistence.Maintenance.Dao.IMachineDao>();
        }
        #endregion

        #region Implementation
        /// <summary>
        /// Returns the LINQ to SQL DataLoadOptions the DAO builds from the given
        /// MachineDataLoadOptions; this manager does not apply it to any query itself.
        /// </summary>
        public DataLoadOptions SetupLoadOptions(MachineDataLoadOptions loadOptions)
        {
            IMachineDao iMachineDao = (IMachineDao)Dao;
            return iMachineDao.SetupLoadOptions(loadOptions);
        }

        /// <summary>
        /// Returns the machines for one work center id, as queried by the DAO.
        /// </summary>
        public List<Machine> FindByWorkCenterId(int id)
        {
            IMachineDao iMachineDao = (IMachineDao)Dao;
            return iMachineDao.FindByWorkCenterId(id);
        }



        #endregion
    }
}
