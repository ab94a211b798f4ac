/*
 * Prepares a new division record with default parameter values and binds those parameters to the
 * parameters grid. CreateData replaces the Division and _divisionParameter fields with fresh
 * objects and fills the parameters from fixed codes looked up in the CachedData lists. LoadData
 * then uses whatever _divisionParameter holds as the grid's DataContext. The grid shows these
 * defaults only if CreateData has set the field before LoadData runs.
 */
using System.Linq;
using System.Windows.Controls;
using Lorrania.BusinessObjects;
using Lorrania.Client;
using Lorrania.Client.Controls;
using Lorrania.Controls;
using Lorrania.Resources;
using Lorrania.Services.Cache;

namespace Lorrania.Maintenance
{
    /// <summary>
    /// Interaction logic for DivisionMaintenance.xaml
    /// </summary>
    public partial class DivisionMaintenance : LorraniaMaintenanceWindowUserControl
    {
        /// <summary>
        /// Builds an enabled Division and a DivisionParameter with defaults; each lookup uses
        /// FirstOrDefault, so a code missing from the cached list leaves that property null instead
        /// of throwing.
        /// </summary>
        protected override void CreateData()
        {
            Division = new Division();
            Division.Enabled = true;

            _divisionParameter = new DivisionParameter();
            // Accounting method and sales tax rounding type both use code "001" from their own
            // cached lists.
            _divisionParameter.AccountingMethod = CachedData.AccountingMethodList.Where(accountingMethod1 => accountingMethod1.Code == "001").FirstOrDefault();
            _divisionParameter.SalesTaxRoundingType = CachedData.SalesTaxRoundingTypeList.Where(salesTaxRoundingType1 => salesTaxRoundingType1.Code == "001").FirstOrDefault();
            // Each flag is set explicitly. Only InventoryItem and SelectPartyOnStandardItem start
            // true.
            _divisionParameter.AllocationsNormalIssuingExact = false;
            _divisionParameter.AutoCloseWorkOrderCompletions = false;
            _divisionParameter.BackFill = false;
            _divisionParameter.ChangePromiseDate = false;
            _divisionParameter.ChangeExpectedReleaseDate = false;
            _divisionParameter.CopyBOMComments = false;
            _divisionParameter.CopyBOMPrices = false;
            _divisionParameter.CopyHeaderComments = false;
            _divisionParameter.CopyOperationComments = false;
            _divisionParameter.CopyOutsideProcessingPrices = false;
            _divisionParameter.CopyWorkCenterComments = false;
            _divisionParameter.DeleteLocationsZeroInventory = false;
            _divisionParameter.FigureExactUsingPartSize = false;
            _divisionParameter.FigureRequirementsExact = false;
            _divisionParameter.GroupInvoicesByPOs = false;
            _divisionParameter.InventoryItem = true;
            _divisionParameter.KeepWorkCenterCommentsOnReplace = false;
            _divisionParameter.LORRANIASolutionsAccounting = false;
            _divisionParameter.NegativeInventory = false;
            _divisionParameter.PartyTaxable = false;
            _divisionParameter.OneLineItemPerInvoice = false;
            _divisionParameter.QuoteApprovalRequired = false;
            _divisionParameter.SelectPartyOnStandardItem = true;
            _divisionParameter.SetupChargeInclusiveOfMinimum = false;
            _divisionParameter.ShowAllItemsAcrossDivisions = false;
            _divisionParameter.SmtpEnableSSL = false;
            _divisionParameter.SmtpRequireAuthentication = false;
            _divisionParameter.UseMarkup = false;
            _divisionParameter.UseMargin = false;
            // Every work day starts false, so a new division has no work days until the user ticks
            // them.
            _divisionParameter.WorkDayMonday = false;
            _divisionParameter.WorkDayTuesday = false;
            _divisionParameter.WorkDayWednesday = false;
            _divisionParameter.WorkDayThursday = false;
            _divisionParameter.WorkDayFriday = false;
            _divisionParameter.WorkDaySaturday = false;
            _divisionParameter.WorkDaySunday = false;
            // SmtpPort starts at 0, alongside SSL and authentication both off.
            _divisionParameter.SmtpPort = 0;

            // A single "EACH" lookup is shared by all six item categories, so each category
            // property points to the same cached object, or all six are null if the code is
            // absent.
            var unitOfMeasureSet = CachedData.UnitOfMeasureSetList.Where(uom => uom.Code == "EACH").FirstOrDefault();
            _divisionParameter.HardwareUnitOfMeasureSet = unitOfMeasureSet;
            _divisionParameter.KitUnitOfMeasureSet = unitOfMeasureSet;
            _divisionParameter.MaterialUnitOfMeasureSet = unitOfMeasureSet;
            _divisionParameter.MiscellaneousUnitOfMeasureSet = unitOfMeasureSet;
            _divisionParameter.OutsideProcessingUnitOfMeasureSet = unitOfMeasureSet;
            _divisionParameter.StandardUnitOfMeasureSet = unitOfMeasureSet;

            // Unlike the unit of measure set, each category gets its own calculation type code,
            // looked up separately.
            _divisionParameter.HardwareCalculation = CachedData.CalculationTypeList.Where(CT => CT.Code == "302").FirstOrDefault();
            _divisionParameter.KitCalculation = CachedData.CalculationTypeList.Where(CT => CT.Code == "602").FirstOrDefault();
            _divisionParameter.MaterialCalculation = CachedData.CalculationTypeList.Where(CT => CT.Code == "202").FirstOrDefault();
            _divisionParameter.MiscellaneousCalculation = CachedData.CalculationTypeList.Where(CT => CT.Code == "402").FirstOrDefault();
            _divisionParameter.OutsideProcessingCalculation = CachedData.CalculationTypeList.Where(CT => CT.Code == "501").FirstOrDefault();
            _divisionParameter.StandardCalculation = CachedData.CalculationTypeList.Where(CT => CT.Code == "101").FirstOrDefault();

            // Receiving posts for purchase orders start with this option off.
            _divisionParameter.DoNotCreateNewLocationOnPostingPurchaseOrderReceiving = false;
        }

        /// <summary>
        /// Load the data to display on the user control.
        /// </summary>
        protected override void LoadData()
        {
            // IsProcessing is true only while the DataContext is assigned, and is reset before the
            // base call.
            IsProcessing = true;

            // When _divisionParameter is null, the grid keeps its previous DataContext rather than
            // being cleared.
            if (_divisionParameter != null)
            {
                parametersInformationGrid.DataContext = _divisionParameter;
            }
            
            IsProcessing = false;

            // The base load runs last, after this class's binding and the IsProcessing reset.
            base.LoadData();
        }
    }
}
