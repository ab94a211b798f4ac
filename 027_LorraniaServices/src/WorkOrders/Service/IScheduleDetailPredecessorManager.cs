/*
 * Service contract for ScheduleDetailPredecessor links, queried from either end: by successor ID
 * for predecessors, by predecessor ID for successors.
 */
using System.Collections.Generic;
using Lorrania.BusinessObjects;

namespace Lorrania.Services.WorkOrders.Service
{
    public interface IScheduleDetailPredecessorManager : IBaseManager<ScheduleDetailPredecessor>
    {
        List<ScheduleDetailPredecessor> FindPredecessorById(int successorID);
        List<ScheduleDetailPredecessor> FindSuccessorById(int predecessorID);
    }
}
