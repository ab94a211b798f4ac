/*
 * Extends IBaseManager for DefaultPropertyValue with a single-result lookup by object name and
 * property name.
 */
using Lorrania.Persistence.MaintenanceParameters;
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Maintenance.Service
{
    public interface IDefaultPropertyValueManager : IBaseManager<DefaultPropertyValue>
    {
        DefaultPropertyValue FindByObjectNameAndPropertyName(string objectName, string propertyName);
        /// <summary>
        /// This overload takes an IDataContext ahead of the two name strings.
        /// </summary>
        DefaultPropertyValue FindByObjectNameAndPropertyName(IDataContext idct, string one, string pn);
    }
}
