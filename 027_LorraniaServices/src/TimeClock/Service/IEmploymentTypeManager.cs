/*
 * Manager contract for EmploymentType entities, adding no members to IBaseManager.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Services.TimeClock.Service
{
    public interface IEmploymentTypeManager : IBaseManager<EmploymentType>
    {
    }
}
