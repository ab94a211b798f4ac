/*
 * Manages Shift records through BaseManager, with an IShiftDao from DaoFactory held in the
 * inherited Dao. Both extra members delegate to that DAO: one builds LINQ to SQL load options and
 * the other finds shifts by division.
 */
using System.Data.Linq;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence;
using Lorrania.Persistence.TimeClock.Dao;
using Lorrania.Services.TimeClock.Service;

namespace Lorrania.Services.TimeClock.ServiceImpl
{   
    public class ShiftManager : BaseManager<Shift>, IShiftManager
    {
        #region Constructors

        public ShiftManager()
        {
            Dao = DaoFactory.GetInstance().GetDao<IShiftDao>();
        }

        #endregion

        #region IShiftManager Members

        /// <summary>
        /// Setups the load options.
        /// </summary>
        /// <param name="loadOptions">The load options.</param>
        public DataLoadOptions SetupLoadOptions(ShiftDataLoadOptions loadOptions)
        {
            return ((IShiftDao)Dao).SetupLoadOptions(loadOptions);
        }

        /// <summary>
        /// Findbies the division.
        /// </summary>
        /// <param name="divisionID">The division ID.</param>
        public System.Collections.Generic.List<Shift> FindByDivision(int divisionID)
        {
            // The 'as' cast yields null rather than throwing when Dao is not an IShiftDao, so the
            // next line would then throw NullReferenceException.
            var dao = Dao as IShiftDao;
            return dao.FindByDivision(divisionID);
        }

        #endregion
    }
}
