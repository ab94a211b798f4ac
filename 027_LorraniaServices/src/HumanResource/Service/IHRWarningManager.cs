/*
 * Gives HRWarning a manager type, adding no members beyond IBaseManager<HRWarning>.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Services.HumanResource.Service
{
    public interface IHRWarningManager : IBaseManager<HRWarning>
    {
    }
}
