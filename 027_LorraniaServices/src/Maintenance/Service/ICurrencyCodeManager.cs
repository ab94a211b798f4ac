/*
 * Gives CurrencyCode a manager type, adding nothing beyond the inherited
 * IBaseManager<CurrencyCode>.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Maintenance.Service
{
    public interface ICurrencyCodeManager : IBaseManager<CurrencyCode>
    {
    }
}
