/*
 * Manages HREducation records through BaseManager, with the DAO taken from DaoFactory at
 * construction. Its one extra member turns HREducationDataLoadOptions into a LINQ to SQL
 * DataLoadOptions by delegating to that DAO, so callers can choose which related data loads along
 * with a query.
 */
using System.Data.Linq;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence;
using Lorrania.Persistence.HumanResource.Dao;
using Lorrania.Services.HumanResource.Service;

namespace Lorrania.Services.HumanResource.ServiceImpl
{   
    public class HREducationManager : BaseManager<HREducation>, IHREducationManager
    {
        #region Constructors

        public HREducationManager()
        {
            Dao = DaoFactory.GetInstance().GetDao<IHREducationDao>();
        }

        #endregion

        #region IHREducationManager Members

        /// <summary>
        /// Setups the load options.
        /// </summary>
        /// <param name="loadOptions">The load options.</param>
        public DataLoadOptions SetupLoadOptions(HREducationDataLoadOptions loadOptions)
        {
            return ((IHREducationDao)Dao).SetupLoadOptions(loadOptions);
        }

        #endregion
    }
}
