/*
 * Service contract for TimeCardTotal records that adds a lookup by time card ID.
 */
using System.Collections.Generic;
using Lorrania.BusinessObjects;

namespace Lorrania.Services.TimeClock.Service
{
    public interface ITimeCardTotalManager : IBaseManager<TimeCardTotal>
    {
        List<TimeCardTotal> FindTimeCardTotalsByTimeCard(int timeCardID);
    }
}
