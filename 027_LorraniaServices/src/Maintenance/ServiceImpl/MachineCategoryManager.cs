/*
 * Manages machine categories: the constructor stores the IMachineCategoryDao from DaoFactory in
 * Dao, and SetupLoadOptions casts it back and returns whatever DataLoadOptions the DAO builds from
 * a MachineCategoryDataLoadOptions.
 */
using System.ServiceModel;

using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Services.Maintenance.Service;
using System.Data.Linq;

using ServiceImpl = Lorrania.Services.Maintenance.ServiceImpl;

using Lorrania.Persistence;
using Lorrania.Persistence.Maintenance.Dao;

namespace Lorrania.Services.Maintenance.ServiceImpl
{
    #region MachineCategory Manager
    public class MachineCategoryManager : BaseManager<MachineCategory>, IMachineCategoryManager
    {
        public MachineCategoryManager()
        {
            this.Dao = DaoFactory.GetInstance().GetDao<IMachineCategoryDao>();
        }

        public DataLoadOptions SetupLoadOptions(MachineCategoryDataLoadOptions loadOptions)
        {
            // Throws InvalidCastException if Dao has been replaced by an object that is not an
            // IMachineCategoryDao.
            IMachineCategoryDao dao = (IMachineCategoryDao)this.Dao;
            return dao.SetupLoadOptions(loadOptions);
        }
    }
    #endregion
}
