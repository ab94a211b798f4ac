/*
 * Manages ScheduleDetailPredecessor links through BaseManager with an
 * IScheduleDetailPredecessorDao from DaoFactory. It offers lookups in both directions:
 * FindPredecessorById takes a successor id and FindSuccessorById takes a predecessor id, and each
 * hands it to the same-named DAO method.
 */
#region

using System.Collections.Generic;
using Lorrania.BusinessObjects;
using Lorrania.Persistence;
using Lorrania.Persistence.WorkOrders.Dao;
using Lorrania.Services.WorkOrders.Service;

#endregion

namespace Lorrania.Services.WorkOrders.ServiceImpl
{  
    public class ScheduleDetailPredecessorManager : BaseManager<ScheduleDetailPredecessor>, IScheduleDetailPredecessorManager
    {
        #region Constructors

        public ScheduleDetailPredecessorManager()
        {
            Dao = DaoFactory.GetInstance().GetDao<IScheduleDetailPredecessorDao>();
        }

        #endregion

        #region IScheduleDetailPredecessorManager Members

        /// <summary>
        /// Findbies the schedule detail predecessor.
        /// </summary>
        /// <param name="successorID">The successor ID.</param>
        public List<ScheduleDetailPredecessor> FindPredecessorById(int successorID)
        {
            // The 'as' cast gives null instead of throwing when Dao is another type, so the call
            // below would then throw NullReferenceException.
            var dao = Dao as IScheduleDetailPredecessorDao;
            return dao.FindPredecessorById(successorID);
        }

        /// <summary>
        /// Findbies the schedule detail predecessor.
        /// </summary>
        /// <param name="predecessorID">The predecessor ID.</param>
        public List<ScheduleDetailPredecessor> FindSuccessorById(int predecessorID)
        {
            // This is the reverse of FindPredecessorById: the id given here is named as a
            // predecessor id and passed unchanged to the DAO's FindSuccessorById.
            var dao = Dao as IScheduleDetailPredecessorDao;
            return dao.FindSuccessorById(predecessorID);
        }

        #endregion
    }
}
