/*
 * Extends IBaseManager for UnitOfMeasureSet with a method that turns set load flags into LINQ to
 * SQL DataLoadOptions.
 */
using Lorrania.BusinessObjects;
using Lorrania.Services.Maintenance.Service;
using Lorrania.BusinessObjects.LoadOptions;
using System.Data.Linq;

namespace Lorrania.Services.Maintenance.Service
{
	public interface IUnitOfMeasureSetManager : IBaseManager<UnitOfMeasureSet>
	{
        /// <summary>
        /// The parameter type is UnitOfMeasureSetDataLoadOptions, not the
        /// UnitOfMeasureDataLoadOptions used by IUnitOfMeasureManager.
        /// </summary>
        DataLoadOptions SetupLoadOptions(UnitOfMeasureSetDataLoadOptions uofmLoadOptions);
	}
}
