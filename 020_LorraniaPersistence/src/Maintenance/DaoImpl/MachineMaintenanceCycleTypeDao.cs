/*
 * Gives MachineMaintenanceCycleType a data access class that adds no members beyond a
 * parameterless constructor, relying on BaseDao and implementing IMachineMaintenanceCycleTypeDao.
 */
using Lorrania.BusinessObjects;
using Lorrania.Persistence.Maintenance.Dao;
using System.Data.Linq;
using Lorrania.BusinessObjects.LoadOptions;
using CysaVio;

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    public class MachineMaintenanceCycleTypeDao : 
        BaseDao<MachineMaintenanceCycleType>, 
        IMachineMaintenanceCycleTypeDao
    {
        public MachineMaintenanceCycleTypeDao() : base() { }
    }
}
