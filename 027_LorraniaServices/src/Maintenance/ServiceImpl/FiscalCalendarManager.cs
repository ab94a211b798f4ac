/*
 * Service-layer manager for FiscalCalendar records that relies entirely on BaseManager for its
 * operations.
 */
using Lorrania.Services.Maintenance.Service;
using Lorrania.BusinessObjects;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence;

namespace Lorrania.Services.Maintenance.ServiceImpl
{
    /// <summary>
    /// The constructor fetches the IFiscalCalendarDao implementation from the DaoFactory singleton
    /// and assigns it to the inherited Dao member.
    /// </summary>
    public class FiscalCalendarManager : BaseManager<FiscalCalendar>, IFiscalCalendarManager
    {
        #region Constructor
        /// <summary>
        /// Constructor 
        /// </summary>
        public FiscalCalendarManager()
        {
            //Set Dao
            this.Dao = DaoFactory.GetInstance().GetDao<Lorrania.Persistence.Maintenance.Dao.IFiscalCalendarDao>();
        }
        #endregion

        #region Implementation
        #endregion
    }
}
