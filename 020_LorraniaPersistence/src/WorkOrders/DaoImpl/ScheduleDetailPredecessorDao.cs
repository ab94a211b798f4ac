/*
 * Reads links between schedule details from ScheduleDetailPredecessors, either all rows with a
 * given SucessorFK or all rows with a given PredecessorFK. The constructor builds load options
 * once from a null argument, so both ScheduleDetail and ScheduleDetail1 come back with every row.
 * Each query opens its own context, applies those options, turns off object tracking and
 * materializes a list before the context is disposed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Linq;
using Lorrania.BusinessObjects;
using Lorrania.Persistence.WorkOrders.Dao;
using LoadOptions = Lorrania.BusinessObjects.LoadOptions;


namespace Lorrania.Persistence.WorkOrders.DaoImpl
{
    public class ScheduleDetailPredecessorDao : BaseDao<ScheduleDetailPredecessor>
        , IScheduleDetailPredecessorDao
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ScheduleDetailPredecessorDao"/> class.
        /// </summary>
        public ScheduleDetailPredecessorDao()
        {
            // Passing null selects the branch that eagerly loads both related schedule details.
            LoadOptions = SetupLoadOptions(null);
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Setups the load options.
        /// </summary>
        /// <param name="loadOptions">The load options.</param>
        /// <returns></returns>
        public DataLoadOptions SetupLoadOptions(LoadOptions.ScheduleDetailPredecessorDataLoadOptions loadOptions)
        {
            DataLoadOptions dataLoadOptions = new DataLoadOptions();
            // With a non-null options object only the flagged associations are loaded, so if both
            // flags are false neither is loaded, unlike the null case, which loads both.
            if (loadOptions != null)
            {
                if (loadOptions.ScheduleDetailPredecessor_Predecessor)
                {
                    dataLoadOptions.LoadWith<ScheduleDetailPredecessor>(bo => bo.ScheduleDetail1);
                }
                if (loadOptions.ScheduleDetailPredecessor_Successor)
                {
                    dataLoadOptions.LoadWith<ScheduleDetailPredecessor>(bo => bo.ScheduleDetail);
                }
            }
            else
            {
                dataLoadOptions.LoadWith<ScheduleDetailPredecessor>(bo => bo.ScheduleDetail);
                dataLoadOptions.LoadWith<ScheduleDetailPredecessor>(bo => bo.ScheduleDetail1);
            }
            return dataLoadOptions;
        }

        /// <summary>
        /// Finds the predecessor by identifier.
        /// </summary>
        /// <param name="successorID">The successor identifier.</param>
        /// <returns></returns>
        public List<ScheduleDetailPredecessor> FindPredecessorById(int successorID)
        {
            try
            {
                using (LorraniaDataContext lorraniaDataContext = new LorraniaDataContext())
                {
                    // The options must be on the context before the query runs; with object
                    // tracking off, the returned rows are snapshots that this context will not
                    // submit changes for.
                    lorraniaDataContext.LoadOptions = this.LoadOptions;
                    lorraniaDataContext.ObjectTrackingEnabled = false;
                    // ToList runs the query before the context is disposed, so callers get a
                    // filled list rather than a deferred query against a closed context; the list
                    // is empty when no row has this successor key.
                    return (from sdp in lorraniaDataContext.ScheduleDetailPredecessors
                            where sdp.SucessorFK == successorID
                            select sdp).ToList();
                }
                }
            catch (Exception)
            {
                //The exception is passed on to the caller.
                throw;
            }
        }

        public List<ScheduleDetailPredecessor> FindSuccessorById(int predecessorID)
        {
            try
            {
                using (LorraniaDataContext lorraniaDataContext = new LorraniaDataContext())
                {
                    lorraniaDataContext.LoadOptions = this.LoadOptions;
                    lorraniaDataContext.ObjectTrackingEnabled = false;
                    // Same as the predecessor lookup, but filtered on PredecessorFK, so it returns
                    // the rows in which predecessorID is the predecessor.
                    return (from sdp in lorraniaDataContext.ScheduleDetailPredecessors
                            where sdp.PredecessorFK == predecessorID
                            select sdp).ToList();
                }
            }
            catch (Exception)
            {
                //The exception is passed on to the caller.
                throw;
            }
        }
        #endregion Methods
    }
}
