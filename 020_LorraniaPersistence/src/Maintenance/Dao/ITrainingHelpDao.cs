using System.Collections.Generic;
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.Maintenance.Dao
{
    public interface ITrainingHelpDao : IBaseDao<TrainingHelp>
    {
        /// <summary>
        /// Find all by moduleId
        /// </summary>
        /// <param name="moduleId">module id</param>
        /// <returns>List of TrainingHelp</returns>
        List<TrainingHelp> FindByModuleId(int moduleId);
    }
}
