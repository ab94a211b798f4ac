/*
 * Finds sales taxes, eagerly loading each one's GeneralLedgerAccount under the default plan set in
 * the constructor. The single finder matches a tax code by prefix and returns the alphabetically
 * lowest match.
 */
#region

using System.Data.Linq;
using System.Linq;
using System.Linq.Expressions;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.Maintenance.Dao;

#endregion

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    public class SalesTaxDao : BaseDao<SalesTax>, ISalesTaxDao
    {
        #region constructors

        public SalesTaxDao()
        {
            // Passing null selects the default plan, which loads GeneralLedgerAccount.
            LoadOptions = SetupLoadOptions(null);
        }

        #endregion

        #region SetupLoadOptions

        public DataLoadOptions SetupLoadOptions(SalesTaxDataLoadOptions loadOptions)
        {
            var options = new DataLoadOptions();

            if (loadOptions != null)
            {
                if (loadOptions.GereralLedgerAccountLoadWithSalesTax)
                {
                    options.LoadWith<SalesTax>(SalesTax1 => SalesTax1.GeneralLedgerAccount);
                }
            }
            else
            {
                options.LoadWith<SalesTax>(SalesTax1 => SalesTax1.GeneralLedgerAccount);
            }
            return options;
        }

        #endregion

        #region find methods

        public SalesTax FindByTaxCodeReference(string taxCodeReference)
        {
            SalesTax salesTax;

            using (var dataContext = new LorraniaDataContext())
            {
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = LoadOptions;

                // StartsWith becomes a SQL prefix match. For example, "GS" matches "GST" and
                // "GST5", and ordering returns "GST". An empty prefix matches every row. The
                // result is null when nothing matches.
                salesTax = dataContext.SalesTaxes
                    .Where(m => m.TaxCodeReference.StartsWith(taxCodeReference))
                    .OrderBy(m => m.TaxCodeReference)
                    .FirstOrDefault();
            }

            return salesTax;
        }

        #endregion
    }
}
