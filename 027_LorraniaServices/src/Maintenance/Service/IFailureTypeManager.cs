/*
 * Gives FailureType a manager type; its members all come from IBaseManager<FailureType>.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Maintenance.Service
{
    public interface IFailureTypeManager : IBaseManager<FailureType>
    {
    }
}
