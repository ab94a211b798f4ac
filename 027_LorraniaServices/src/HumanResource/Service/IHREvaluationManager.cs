/*
 * Gives HREvaluation a manager type; its members all come from IBaseManager<HREvaluation>.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Services.HumanResource.Service
{
    public interface IHREvaluationManager : IBaseManager<HREvaluation>
    {
    }
}
