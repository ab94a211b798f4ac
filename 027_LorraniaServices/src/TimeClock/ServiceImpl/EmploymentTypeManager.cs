using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence;
using Lorrania.Persistence.TimeClock.Dao;
using Lorrania.Services.TimeClock.Service;
using System.Data.Linq;


namespace Lorrania.Services.TimeClock.ServiceImpl
{
    /// <summary>
    /// This service handles all method invocations for EmploymentType .
    /// </summary>
    public class EmploymentTypeManager : BaseManager<EmploymentType>, IEmploymentTypeManager
    {
         /// <summary>
        /// This is an empty constructor that just inherits the base CTOR and sets the DAO.
        /// </summary>
        public EmploymentTypeManager() : base() 
        {
            this.Dao = DaoFactory.GetInstance().GetDao<IEmploymentTypeDao>();
        }

        #region IEmploymentTypeService Methods
        /// <summary>
        /// Sets up a data load option to support data load options in the future.
        /// </summary>
        /// <param name="loadOptions">Load options that will be setup.</param>
        /// <returns>A configured data load option.</returns>
        public DataLoadOptions SetupLoadOptions(EmploymentTypeDataLoadOptions loadOptions)
        {
            IEmploymentTypeDao dao = (IEmploymentTypeDao)this.Dao;

            return dao.SetupLoadOptions(loadOptions);
        }
        #endregion IEmploymentTypeService Methods

    }
}
