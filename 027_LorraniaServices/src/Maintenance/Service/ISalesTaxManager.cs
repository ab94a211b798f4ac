/*
 * Extends IBaseManager for SalesTax with a lookup by tax code reference and an import of one
 * ImportTaxCodeItem.
 */
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.ImportExport;
using Lorrania.Services.Maintenance.Service;


namespace Lorrania.Services.Maintenance.Service
{
	public interface ISalesTaxManager : IBaseManager<SalesTax>
	{
        SalesTax FindByTaxCodeReference(string taxCodeReference);

        /// <summary>
        /// Returns a string, not a bool or exception, as the import result.
        /// </summary>
        string ImportSalesTax(ImportTaxCodeItem t);
	}
}
