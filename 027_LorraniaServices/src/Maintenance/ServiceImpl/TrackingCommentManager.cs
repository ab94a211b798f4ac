/*
 * Serves tracking comments through a DAO from the DaoFactory singleton. One custom method hands a
 * TrackingCommentDataLoadOptions to the DAO and returns the LINQ to SQL DataLoadOptions it builds.
 */
using Lorrania.Services.Maintenance.Service;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.Persistence;
using Lorrania.BusinessObjects;
using System.Data.Linq;
using Lorrania.BusinessObjects.LoadOptions;


namespace Lorrania.Services.Maintenance.ServiceImpl
{
    public class TrackingCommentManager : BaseManager<TrackingComment>, ITrackingCommentManager
    {
        public TrackingCommentManager()
        {
            Dao = DaoFactory.GetInstance().GetDao<ITrackingCommentDao>();
        }

        #region Common Methods
        #endregion

        /* Custom Methods ...*/
        public DataLoadOptions SetupLoadOptions(TrackingCommentDataLoadOptions loadOptions)
        {
            // Throws InvalidCastException if Dao no longer holds the ITrackingCommentDao assigned
            // in the constructor.
            ITrackingCommentDao dao = (ITrackingCommentDao)Dao;
            return dao.SetupLoadOptions(loadOptions);
        }
    }
}
