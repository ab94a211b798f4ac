/*
 * Extends IBaseManager for GeneralLedgerAccount with an import method that takes one
 * ImportAccountItem and returns a string.
 */
using Lorrania.Persistence.MaintenanceParameters;
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Maintenance.Service
{
    public interface IGeneralLedgerAccountManager : IBaseManager<GeneralLedgerAccount>
    {
        string ImportAccount(BusinessObjects.ImportExport.ImportAccountItem item);
    }
}
