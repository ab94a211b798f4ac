/*
 * Gives access to the fixed assets tied to a machine. Both lookups are forwarded to the fixed
 * asset DAO, which the constructor obtains from the shared factory and stores in the inherited
 * Dao.
 */
using System.Collections.Generic;
using Lorrania.Services.Maintenance.Service;
using Lorrania.BusinessObjects;
using System.Data.Linq;
using Lorrania.Persistence;
using Lorrania.Persistence.Maintenance.Dao;

namespace Lorrania.Services.Maintenance.ServiceImpl
{
    public class FixedAssetManager : BaseManager<FixedAsset>, IFixedAssetManager
    {
        #region Constructors

        public FixedAssetManager()
        {
            this.Dao = DaoFactory.GetInstance().GetDao<IFixedAssetDao>();
        }
        
        #endregion

        #region IFixedAssetManager Members

        public List<FixedAsset> FindByMachineId(int machineId)
        {
            IFixedAssetDao dao = (IFixedAssetDao)this.Dao;
            return dao.FindByMachineId(machineId);
        }

        /// <summary>
        /// Returns a single FixedAsset rather than a list. Which record counts as the default
        /// active repair cost is settled by the DAO.
        /// </summary>
        public FixedAsset FindDefaultActiveRepairCost(int machineId)
        {
            IFixedAssetDao dao = (IFixedAssetDao)this.Dao;
            return dao.FindDefaultActiveRepairCost(machineId);
        }
        #endregion
    }
}
