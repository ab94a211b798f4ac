using System.Collections.Generic;
using Lorrania.Persistence.Daos;
using Lorrania.BusinessObjects;

namespace Lorrania.Services.TimeClock.Service
{
    public interface ITimeCardTotalManager : IBaseManager<TimeCardTotal>
    {
        List<TimeCardTotal> FindTimeCardTotalsByTimeCard(int timeCardID);
    }
}
