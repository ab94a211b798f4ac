using System.Collections.Generic;
using System.ServiceModel;

using Lorrania.BusinessObjects;
using Lib;
using Lib.Wcf;
using Lib.Persistence;
using Lib.Persistence.Criterias;
using Lorrania.Services.Maintenance.Service;

using ServiceImpl = Lorrania.Services.Maintenance.ServiceImpl;

using Lorrania.Persistence;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.Persistence.Criterias;
using Lorrania.Persistence.Util;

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
