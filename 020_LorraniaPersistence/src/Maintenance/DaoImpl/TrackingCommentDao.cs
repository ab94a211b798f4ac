using System.Data.Linq;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using CysaVio;
using Lorrania.Persistence.Maintenance.Dao;

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    /// <summary>
    ///  This object is the data access object class for the TrackingComment object.
    /// </summary>
    public class TrackingCommentDao : BaseDao<TrackingComment>, ITrackingCommentDao
    {
        /// <summary>
        ///  This is the empty constructor for the TrackingCommentDao class.
        /// </summary>
        public TrackingCommentDao()
        {
            LoadOptions = SetupLoadOptions(null);
        }

        /// <summary>
        /// This method setups the load options when querying the tracking comment data.
        /// </summary>
        /// <returns>the load options </returns>
        public DataLoadOptions SetupLoadOptions(TrackingCommentDataLoadOptions loadOptions)
        {
            var options = new DataLoadOptions();

            return options;
        }


    }
}
