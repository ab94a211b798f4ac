/*
 * Gives HRTraining a manager type; every member is inherited from IBaseManager<HRTraining>.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Services.HumanResource.Service
{
    public interface IHRTrainingManager : IBaseManager<HRTraining>
    {
    }
}
