/*
 * Reads the evaluation scores that belong to one evaluation, eagerly loading each score's
 * evaluation and category. The constructor stores load options built with no argument, which
 * select both associations. FindByHREvaluation applies them to a fresh, non-tracking context on
 * each call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.HumanResource.Dao;


namespace Lorrania.Persistence.HumanResource.DaoImpl
{
    public class HREvaluationScoreDao : BaseDao<HREvaluationScore>, IHREvaluationScoreDao
    {
        #region Constructor
        public HREvaluationScoreDao()
        {
            LoadOptions = SetupLoadOptions(null);
        }
        #endregion

        #region Setup Load Options
        public System.Data.Linq.DataLoadOptions SetupLoadOptions(HREvaluationScoreDLO loadOptions)
        {
            System.Data.Linq.DataLoadOptions dataLoadOptions = new System.Data.Linq.DataLoadOptions();
            // A given options object loads only the associations whose flag equals true. For
            // example, HREvaluationScore_HREvaluation true with the category flag false loads the
            // evaluation but not the category.
            if (loadOptions != null)
            {
                if (loadOptions.HREvaluationScore_HREvaluation == true)
                    dataLoadOptions.LoadWith<HREvaluationScore>(obj => obj.HREvaluation);
                if (loadOptions.HREvaluationScore_HREvaluationCategory == true)
                    dataLoadOptions.LoadWith<HREvaluationScore>(obj => obj.HREvaluationCategory);
            }
            else
            {
                dataLoadOptions.LoadWith<HREvaluationScore>(obj => obj.HREvaluation);
                dataLoadOptions.LoadWith<HREvaluationScore>(obj => obj.HREvaluationCategory);
            }
            return dataLoadOptions;
        }
        #endregion

        #region FindByHREvaluation
        public List<HREvaluationScore> FindByHREvaluation(HREvaluation eval)
        {
            try
            {
                using (LorraniaDataContext dataContext = new LorraniaDataContext())
                {
                    // Tracking must be set before querying; with it off, only the LoadOptions
                    // associations are filled on returned scores.
                    dataContext.ObjectTrackingEnabled = false;
                    dataContext.LoadOptions = LoadOptions;
                    // eval must not be null, because its Id is read when the query runs. Only
                    // scores whose HREvaluationFK equals that Id are returned, and ToList reads
                    // them before the context is disposed.
                    return dataContext.HREvaluationScores
                        .Where(hrs => hrs.HREvaluationFK == eval.Id)
                        .ToList();
                }
            }
            catch (Exception)
            {
                // Rethrows the same exception with its stack trace intact, so callers see what
                // they would without the try block.
                throw;
            }
        }
        #endregion

    }
}
