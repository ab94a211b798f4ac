/*
 * Gives HREvaluationType a manager type that declares nothing beyond
 * IBaseManager<HREvaluationType>.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Services.HumanResource.Service
{
    public interface IHREvaluationTypeManager : IBaseManager<HREvaluationType>
    {
    }
}
