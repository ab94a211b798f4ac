/*
 * Gives FreightCode a manager type that declares no members beyond IBaseManager<FreightCode>.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Invoices.Service
{
    public interface IFreightCodeManager : IBaseManager<FreightCode>
    {
    }
}
