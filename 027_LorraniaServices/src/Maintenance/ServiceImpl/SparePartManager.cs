/*
 * Serves spare parts through a DAO from the DaoFactory singleton and adds one lookup of the parts
 * tied to a machine id.
 */
using System.Collections.Generic;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.Persistence;
using Lorrania.BusinessObjects;
namespace Lorrania.Services.Maintenance.ServiceImpl
{
    public class SparePartManager : BaseManager<SparePart>, ISparePartManager
    {
        public SparePartManager()
        {
            Dao = DaoFactory.GetInstance().GetDao<ISparePartDao>();
        }

        #region Common Methods
        #endregion

        /* Custom Methods ...*/
        public List<SparePart> FindByMachineId(int machineId)
        {
            // The machine id is passed on unchecked, so how an unknown id is handled depends on
            // the DAO.
            ISparePartDao dao = (ISparePartDao)Dao;
            return dao.FindByMachineId(machineId);
        }
    }
}
