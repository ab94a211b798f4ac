/*
 * Service-layer manager for Cell records that keeps the ICellDao from DaoFactory in the inherited
 * Dao field and passes FindForCellMain's nullable filters to it unchanged.
 */
using Lorrania.BusinessObjects;
using Lorrania.Persistence;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.Services.Maintenance.Service;
using System.Collections.Generic;

namespace Lorrania.Services.Maintenance.ServiceImpl
{
    public class CellManager : BaseManager<Cell>, ICellManager
    {
        /// <summary>
        /// constructor
        /// </summary>
        public CellManager()
        {
            Dao = DaoFactory.GetInstance().GetDao<ICellDao>();
        }

        /// <summary>
        /// findForCellMain
        /// </summary>
        public List<Cell> FindForCellMain(int? divisionID, bool? showOption)
        {
            // The as cast gives null rather than throwing if Dao is not an ICellDao, so the
            // failure shows up on the next line instead.
            ICellDao cellDao = Dao as ICellDao;
            return cellDao.FindForCellMain(divisionID, showOption);
        }
    }
}
