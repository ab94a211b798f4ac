/*
 * Gives HRWorkHistory a manager type; its only members come from IBaseManager<HRWorkHistory>.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Services.HumanResource.Service
{
    public interface IHRWorkHistoryManager : IBaseManager<HRWorkHistory>
    {
    }
}
