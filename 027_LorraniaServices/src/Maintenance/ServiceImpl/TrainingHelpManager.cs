/*
 * Manages training help entries; the constructor stores the ITrainingHelpDao from DaoFactory in
 * Dao, and FindByModuleId casts it back to that interface and returns the DAO's list for the given
 * module id.
 */
using System.Collections.Generic;
using System.ServiceModel;

using Lorrania.BusinessObjects;
using Lorrania.Services.Maintenance.Service;

using ServiceImpl = Lorrania.Services.Maintenance.ServiceImpl;

using Lorrania.Persistence;
using Lorrania.Persistence.Maintenance.Dao;

namespace Lorrania.Services.Maintenance.ServiceImpl
{
    #region TrainingHelp Manager
    public class TrainingHelpManager : BaseManager<TrainingHelp>, ITrainingHelpManager
    {
        public TrainingHelpManager()
        {
            this.Dao = DaoFactory.GetInstance().GetDao<ITrainingHelpDao>();
        }
        public List<TrainingHelp> FindByModuleId(int moduleId)
        {
            return ((ITrainingHelpDao)this.Dao).FindByModuleId(moduleId);
        }
    }
    #endregion
}
