/*
 * Gives HRDependent a manager type that declares no members of its own.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Services.HumanResource.Service
{
    public interface IHRDependentManager : IBaseManager<HRDependent>
    {
    }
}
