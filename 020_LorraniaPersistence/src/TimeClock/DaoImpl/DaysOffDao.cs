using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.TimeClock.Dao;
using Lorrania.Resources;

namespace Lorrania.Persistence.TimeClock.DaoImpl
{
    /// <summary>
    /// This class implements the IDaysOffDao interface to handle persistence to the DaysOff table in the database.
    /// </summary>
    public class DaysOffDao : BaseDao<DaysOff>, IDaysOffDao
    {
        /// <summary>
        /// Overrides the default constructor to override the default data load options for the class.
        /// </summary>
        public DaysOffDao()
        {
            LoadOptions = SetupLoadOptions(null);
        }

        /// <summary>
        /// Sets up the default data load options for the DaysOff entity.
        /// </summary>
        /// <returns>Returns the data load options object to use on any subsequent calls to the database using this DAO.</returns>
        public DataLoadOptions SetupLoadOptions(DaysOffDataLoadOptions loadOptions)
        {
            DataLoadOptions dataLoadOptions = new DataLoadOptions();
            return dataLoadOptions;
        }

        public List<DaysOff> FindByDivisionId(int divisionId)
        {
            List<DaysOff> resultListDaysOff = null;

            using (var dataContext = new LorraniaDataContext())
            {
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = LoadOptions;

                var queryResult = dataContext.DaysOffs.Where(daysOff1 =>
                    dataContext.DaysOffDivisions.Where(daysOffDivision1 =>
                            daysOffDivision1.DivisionFK == divisionId)
                        .Select(daysOffDivision => daysOffDivision.DaysOffFK).Distinct()
                        .Contains(daysOff1.DaysOffPK)).Select(daysOff => daysOff);

                resultListDaysOff = queryResult.ToList();
            }

            return resultListDaysOff;
        }
    }
}
