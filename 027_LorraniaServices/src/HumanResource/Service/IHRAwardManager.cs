/*
 * Gives HRAward a manager type; its members all come from IBaseManager<HRAward>.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Services.HumanResource.Service
{
    public interface IHRAwardManager : IBaseManager<HRAward>
    {
    }
}
