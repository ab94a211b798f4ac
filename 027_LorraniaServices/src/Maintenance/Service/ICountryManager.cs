/*
 * Gives Country a manager type; its only members come from IBaseManager<Country>.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Maintenance.Service
{
    public interface ICountryManager : IBaseManager<Country>
    {
    }
}
