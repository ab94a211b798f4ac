/*
 * Reads training help rows for a module through LINQ to SQL and eager-loads their ApplicationType
 * and Module references. The constructor stores the default options from SetupLoadOptions(null),
 * which load both references. FindByModuleId then opens an untracked context with those options
 * and picks one of two precompiled queries according to the module key. The compiled queries are
 * static fields, so they are built once and shared by every instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Data.Linq;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.Maintenance.Dao;

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    public class TrainingHelpDao : BaseDao<TrainingHelp>, ITrainingHelpDao
    {

        #region Compiled Queries

        /// <summary>
        /// Compiled Query to retrieve records by Related By foreign key.
        /// </summary>
        public static Func<LorraniaDataContext, int, IQueryable<TrainingHelp>> compiledQueryFindByModuleId =
            CompiledQuery.Compile((LorraniaDataContext dataContext2, int moduleId2) =>
                from trainingHelp in dataContext2.TrainingHelps where trainingHelp.ModuleFK == moduleId2 select trainingHelp);

        /// <summary>
        /// Works like the query above, but it also returns rows whose ModuleFK is 2000. Callers
        /// passing a key of 2000 or higher get those rows added to their own.
        /// </summary>
        public static Func<LorraniaDataContext, int, IQueryable<TrainingHelp>> compiledQueryFindByModuleId2 =
          CompiledQuery.Compile((LorraniaDataContext dataContext2, int moduleId2) =>
              from trainingHelp in dataContext2.TrainingHelps where trainingHelp.ModuleFK == moduleId2 || trainingHelp.ModuleFK == 2000 select trainingHelp);
        #endregion

        public TrainingHelpDao()
        {
            LoadOptions = SetupLoadOptions(null);
        }

        /// <summary>
        /// A base implementation of the method in the DAO. Extend this code.
        /// </summary>
        /// <param name="loadOptions"></param>
        /// <returns></returns>
        public DataLoadOptions SetupLoadOptions(TrainingHelpDataLoadOptions loadOptions)
        {
            var returnDataLoadOptions = new DataLoadOptions();

            // A null argument eager-loads both references. A non-null argument loads only the
            // references whose flag is true, so with both flags false nothing is eager-loaded.
            if (loadOptions != null)
            {
                if (loadOptions.ApplicationTypeLoadWithTrainingHelp)
                {
                    returnDataLoadOptions.LoadWith<TrainingHelp>(trainingHelp1 => trainingHelp1.ApplicationType);
                }
                if (loadOptions.ModuleLoadWithTrainingHelp)
                {
                    returnDataLoadOptions.LoadWith<TrainingHelp>(trainingHelp1 => trainingHelp1.Module);
                }
            }
            else
            {
                returnDataLoadOptions.LoadWith<TrainingHelp>(trainingHelp1 => trainingHelp1.ApplicationType);
                returnDataLoadOptions.LoadWith<TrainingHelp>(trainingHelp1 => trainingHelp1.Module);
            }

            return returnDataLoadOptions;
        }
        #region FindByX Methods

        #region FindByModuleId (related by)

        public List<TrainingHelp> FindByModuleId(int moduleId)
        {
            List<TrainingHelp> trainingHelps = null;

            using (LorraniaDataContext dataContext2 = new LorraniaDataContext())
            {
                // Tracking is off for read-only use, and LoadOptions must be set before this
                // context runs any query. The results are materialized with ToList before the
                // context is disposed.
                dataContext2.ObjectTrackingEnabled = false;
                dataContext2.LoadOptions = LoadOptions;

                // For example, moduleId 12 returns only rows with ModuleFK 12. A moduleId of 2005
                // returns rows with ModuleFK 2005 or 2000.
                if (moduleId < 2000)
                {
                    trainingHelps = compiledQueryFindByModuleId(dataContext2, moduleId).ToList();
                }
                else
                {
                    trainingHelps = compiledQueryFindByModuleId2(dataContext2, moduleId).ToList();
                }
 
            }

            return trainingHelps;
        }
        #endregion

        #endregion
    }
}
