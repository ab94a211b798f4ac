/*
 * Manages days off: the constructor puts the IDaysOffDao from DaoFactory in Dao, SetupLoadOptions
 * forwards load options through that interface, and FindByDivisionId returns the DAO's list for
 * one division.
 */
using System.Collections.Generic;
using System.ServiceModel;

using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Services.TimeClock.Service;

using ServiceImpl = Lorrania.Services.TimeClock.ServiceImpl;
using System.Data.Linq;
using Lorrania.Persistence;
using Lorrania.Persistence.TimeClock.Dao;
using Lorrania.Persistence.TimeClock.DaoImpl;

namespace Lorrania.Services.TimeClock.ServiceImpl
{
    #region DaysOff Manager
    public class DaysOffManager : BaseManager<DaysOff>, IDaysOffManager
    {
        public DaysOffManager()
        {
            this.Dao = DaoFactory.GetInstance().GetDao<IDaysOffDao>();
        }

        public DataLoadOptions SetupLoadOptions(DaysOffDataLoadOptions loadOptions)
        {
            IDaysOffDao dao = (IDaysOffDao)this.Dao;
            return dao.SetupLoadOptions(loadOptions);
        }
        
        public List<DaysOff> FindByDivisionId(int divisionId)
        {
            // This cast targets the concrete DaysOffDao class rather than the interface, so a
            // factory returning another IDaysOffDao implementation makes this method throw
            // InvalidCastException while SetupLoadOptions still works.
            DaysOffDao dao = (DaysOffDao)this.Dao;
            return dao.FindByDivisionId(divisionId);
        }
    }
    #endregion
}
