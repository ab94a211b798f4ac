/*
 * Gives CustomerGroup a manager type; its members all come from IBaseManager<CustomerGroup>.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Maintenance.Service
{
    public interface ICustomerGroupManager : IBaseManager<CustomerGroup>
    {
    }
}
