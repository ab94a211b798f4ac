/*
 * Manager for CellMachine records, with a DAO from DaoFactory. It adds two operations: listing the
 * machines for a cell id, and saving a whole list of CellMachine objects in one DAO call.
 */
using System;
using System.Collections.Generic;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.Persistence;
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Maintenance.ServiceImpl
{
    public class CellMachineManager : BaseManager<CellMachine>, ICellMachineManager
    {
        public CellMachineManager()
        {
            Dao = DaoFactory.GetInstance().GetDao<ICellMachineDao>();
        }
        
        public List<CellMachine> FindByCellId(int cellId)
        {
            ICellMachineDao dao = (ICellMachineDao)Dao;
            return dao.FindByCellId(cellId);
        }

        /// <summary>
        /// The batch save reports its outcome through an Exception-typed return value, which this
        /// method hands to the caller unchanged. What a null result means is decided by the DAO.
        /// </summary>
        public Exception SaveMultipleCellMachines(List<CellMachine> cellMachines)
        {
            ICellMachineDao dao = (ICellMachineDao)Dao;
            return dao.SaveMultipleCellMachines(cellMachines);
        }
    }
}
