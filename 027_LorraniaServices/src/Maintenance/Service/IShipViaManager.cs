/*
 * Extends IBaseManager for ShipVia with an import of one ImportShipViaItem that returns a string
 * result.
 */
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.ImportExport;
using Lorrania.Services.Maintenance.Service;

namespace Lorrania.Services.Maintenance.Service
{
	public interface IShipViaManager : IBaseManager <ShipVia>
	{
        string ImportShipVia(ImportShipViaItem s);
	}
}
