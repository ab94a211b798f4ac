/*
 * Gives HREducation a manager type, with every member inherited from IBaseManager<HREducation>.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Services.HumanResource.Service
{
    public interface IHREducationManager : IBaseManager<HREducation>
    {
    }
}
