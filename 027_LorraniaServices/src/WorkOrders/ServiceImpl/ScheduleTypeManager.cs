/*
 * Manager for schedule types whose only member is a constructor that fetches the DAO from the
 * factory.
 */
using Lorrania.Persistence;
using Lorrania.BusinessObjects;
using Lorrania.Persistence.WorkOrders.Dao;
using Lorrania.Services.WorkOrders.Service;
using System.Data.Linq;
using Lorrania.BusinessObjects.LoadOptions;

namespace Lorrania.Services.WorkOrders.ServiceImpl
{
    public class ScheduleTypeManager : BaseManager<ScheduleType>, IScheduleTypeManager
    {
        public ScheduleTypeManager()
        {
            Dao = DaoFactory.GetInstance().GetDao<IScheduleTypeDao>();
        }
    }

}
