/*
 * Gives CalculationType a manager type; its members all come from IBaseManager<CalculationType>.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Maintenance.Service
{
    public interface ICalculationTypeManager : IBaseManager<CalculationType>
    {
    }
}
