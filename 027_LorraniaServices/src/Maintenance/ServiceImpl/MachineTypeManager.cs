using Lorrania.BusinessObjects;
using Lorrania.Persistence;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.Services;
using Lorrania.Services.Maintenance.Service;
using System.Data.Linq;
using Lorrania.BusinessObjects.LoadOptions;


namespace Lorrania.Services.Maintenance.ServiceImpl
{
    /// <summary>
    /// This service handles all method invocations for MachineType .
    /// </summary>
    public class MachineTypeManager : BaseManager<MachineType>, IMachineTypeManager
    {
         /// <summary>
        /// This is an empty constructor that just inherits the base CTOR and sets the DAO.
        /// </summary>
        public MachineTypeManager() : base() 
        {
            this.Dao = DaoFactory.GetInstance().GetDao<IMachineTypeDao>();
        }

        #region IMachineTypeService Methods
        /// <summary>
        /// Sets up a data load option to support data load options in the future.
        /// </summary>
        /// <param name="loadOptions">Load options that will be setup.</param>
        /// <returns>A configured data load option.</returns>
        public DataLoadOptions SetupLoadOptions(MachineTypeDataLoadOptions loadOptions)
        {
            IMachineTypeDao dao = (IMachineTypeDao)this.Dao;

            return dao.SetupLoadOptions(loadOptions);
        }
        #endregion IMachineTypeService Methods

    }
}
