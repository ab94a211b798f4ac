/*
 * A WPF maintenance dialog for editing the fixed-asset record of one machine, on a base dialog
 * that keeps the record in WorkingData and calls the creation, binding, copying and validation
 * overrides here. Controls are bound to the record by property name. When a depreciation input
 * changes, its handler recomputes the dependent fields: months and start date give the fully
 * depreciated date, the two dates give months, and price, additional cost, residual value and
 * months give monthly depreciation. IsProcessing is set around writes made by code so that the
 * value-changed handlers return early instead of recalculating again.
 */
using System;
using Lorrania.Client.Controls;
using Lorrania.Controls;
using System.Windows;
using System.Windows.Controls;
using Lorrania.Client.UIManager;
using Lorrania.BusinessObjects;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Maintenance.Service;

namespace Lorrania.Maintenance
{
    /// <summary>
    /// Interaction logic for MachineFixedAssetMaintenance.xaml
    /// </summary>
    public partial class MachineFixedAssetMaintenance : LorraniaMaintenanceDialogUserControl
    {
        #region Private Variables

        /// <summary>
        /// Fetched in Initialize; GetData checks it for null before reloading an existing record.
        /// </summary>
        private IFixedAssetManager _fixedAssetManager;
        private Machine _machine;

        #endregion

        #region Properties

        /// <summary>
        /// Typed view of the base WorkingData; the as-cast yields null if WorkingData holds some
        /// other type.
        /// </summary>
        private FixedAsset FixedAsset
        {
            get { return WorkingData as FixedAsset; }
            set { WorkingData = value; }
        }

        #endregion

        public MachineFixedAssetMaintenance(FixedAsset currentFixedAsset, Machine machine)
            : base()
        {
            // The asset and machine are stored before InitializeComponent; the machine supplies
            // the label text in SetBinding.
            EditData = currentFixedAsset;
            _machine = machine;
            InitializeComponent();
        }

        #region Override Methods

        public override void Initialize()
        {
            // The manager is fetched before the base Initialize runs.
            _fixedAssetManager = ManagerFactory.GetInstance().GetManager<IFixedAssetManager>();
            base.Initialize();
        }

        protected override void CreateData()
        {
            // New records start with the repair-cost flag off and zero additional cost and
            // residual value, so those two inputs are already non-null when
            // CalculateMonthlyDepreciation checks them.
            FixedAsset = new FixedAsset();
            FixedAsset.ActiveRepairCostFlag = false;
            FixedAsset.AdditionalCost = 0;
            FixedAsset.ResidualValue = 0;
        }

        protected override void SetBinding()
        {
            machineLabel1.Content = _machine.MachineDescription;
            // Each path names a FixedAsset property.
            activeRepairCostCheckBox.SetBinding(LorraniaCheckBox.IsCheckedProperty, "ActiveRepairCostFlag");
            additionalCostTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "AdditionalCost");
            commentTextBox.SetBinding(LorraniaTextBox.TextProperty, "Comment");
            // The description is bound on the inner TextBox, which is also what ValidateSaveData
            // reads.
            descriptionTextBox.TextBox.SetBinding(LorraniaTextBox.TextProperty, "Description");
            economicLifeTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "EconomicLife");
            fullDepreciatedDatePicker.SetBinding(LorraniaDatePicker.ValueProperty, "FullDepreciatedDate");
            monthlyDepreciationTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "MonthlyDepreciation");
            monthsOfDepreciationTextBox.SetBinding(LorraniaIntegerTextBox.ValueProperty, "MonthsOfDepreciation");
            purchasePriceTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "PurchasePrice");
            repairCostTotalTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "RepairCostTotal");
            residualValueTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "ResidualValue");
            serviceStartDatePicker.SetBinding(LorraniaDatePicker.ValueProperty, "ServiceStartDate");
        }

        protected override void SetupControlsForCreateNew()
        {
            base.SetupControlsForCreateNew();
        }

        protected override void SetMainButtonsStatus()
        {
            // Reset is enabled only when an existing record is being edited.
            if (!this.IsEdit)
            {
                this.resetButton.IsEnabled = false;
            }
            else
            {
                this.resetButton.IsEnabled = true;
            }
        }

        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            BusinessEntityBase copiedData = null;
            FixedAsset inputData = existData as FixedAsset;
            if (inputData != null)
            {
                // A new record is copied, children included, into a fresh instance; an existing
                // one is reloaded by Id from the manager. Null is returned if the input is not a
                // FixedAsset, or if it is an existing record and the manager is null.
                if (inputData.IsNew)
                {
                    FixedAsset newData = new FixedAsset();
                    newData.CopyIncludeChildrenFrom(inputData);
                    copiedData = newData;
                }
                else if (_fixedAssetManager != null)
                {
                    copiedData = _fixedAssetManager.FindById(inputData.Id);
                }
            }
            return copiedData;
        }

        protected override bool ValidateSaveData()
        {
            // Only an exactly empty description is rejected; a description of spaces passes.
            if (this.descriptionTextBox.TextBox.Text == string.Empty)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "DescriptionBlankValidationDialogMessage"));
                descriptionTextBox.Focus();

                return false;
            }

            return true;
        }
        #endregion

        #region Pivate Methods

        #region Event Handler Methods

        private void MonthsOfDepreciationTextBox_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
	    {	
		    // Skips events raised by the calculation methods' own writes.
		    if ( IsProcessing )
			    return;
    	
		    // The date is set first, then the monthly amount.
		    CalculateFullDepreciateDate();
		    CalculateMonthlyDepreciation();
	    }

        private void FullDepreciatedDatePicker_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
	    {	
		    if ( IsProcessing )
			    return;
    	
		    // Months are recomputed from both dates, which also refreshes the monthly amount.
		    CalculateDepreciationMonths();
	    }

        private void ServiceStartDatePicker_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
	    {	
		    if ( IsProcessing )
			    return;
    	
		    // Months come from the existing end date, then the end date is rebuilt from the new
		    // start plus those months, so it takes the start date's day of month.
		    CalculateDepreciationMonths();
		    CalculateFullDepreciateDate();
	    }

        private void PurchasePriceTextBox_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
	    {	
		    if ( IsProcessing )
			    return;
		    CalculateMonthlyDepreciation();
	    }

        private void AdditionalCostTextBox_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
	    {	
		    if ( IsProcessing )
			    return;
		
		    CalculateMonthlyDepreciation();
	    }

        /// <summary>
        /// This handler uses TextChanged rather than a value-changed event, so it runs on every
        /// edit of the text.
        /// </summary>
        private void ResidualValueTextBox_TextChanged(object sender, TextChangedEventArgs e)
	    {	
		    if ( IsProcessing )
			    return;
		    
		    CalculateMonthlyDepreciation();
	    }
        #endregion

        #region Class Methods

        private void CalculateFullDepreciateDate()
	    {	if ( !serviceStartDatePicker.Value.HasValue || monthsOfDepreciationTextBox.Value == null )
			    return;
    		
		    DateTime fullDepreciatedDate = Convert.ToDateTime(serviceStartDatePicker.Value);
    		
		    IsProcessing = true;
		    // AddMonths clamps to the last day of a shorter month, so a start on the 31st plus one
		    // month can land on the 30th.
		    fullDepreciatedDatePicker.Value = fullDepreciatedDate.AddMonths((int)monthsOfDepreciationTextBox.Value);
		    IsProcessing = false;
	    }

        private void CalculateMonthlyDepreciation()
	    {	
		    if ( monthsOfDepreciationTextBox.Value == null ||
			    purchasePriceTextBox.Value == null ||
			    additionalCostTextBox.Value == null ||
			    residualValueTextBox.Value == null ) 
			    return;
    				
		    // For example, price 12000 plus additional cost 600 minus residual 600 gives 12000;
		    // over 24 months that is 500 per month.
		    decimal totalValue = (decimal)purchasePriceTextBox.Value + 
								    (decimal)additionalCostTextBox.Value - 
								    (decimal)residualValueTextBox.Value;
    		
		    // Zero or negative months give a monthly depreciation of 0 instead of a division.
		    if ((int)monthsOfDepreciationTextBox.Value > 0)
            {
			    IsProcessing = true;
			    monthlyDepreciationTextBox.Value = totalValue/(int)monthsOfDepreciationTextBox.Value;
			    IsProcessing = false;
		    }
		    else
            {
			    monthlyDepreciationTextBox.Value = 0;
            }
    		
		    ChangeEditStatus();
	    }

        private void CalculateDepreciationMonths()
	    {
		    if( serviceStartDatePicker.Value != null && fullDepreciatedDatePicker.Value != null )
		    {
			    DateTime startDate = serviceStartDatePicker.Value.Value;
			    DateTime endDate = fullDepreciatedDatePicker.Value.Value;
			    // Counts calendar months and ignores days: the 31st of one month to the 1st of the
			    // next counts as 1. An end date before the start gives a negative count, which
			    // then yields a monthly depreciation of 0.
			    int totalMonths = (endDate.Year - startDate.Year) * 12 + endDate.Month - startDate.Month;
    			
			    // IsProcessing keeps the months handler from firing, so the monthly amount is
			    // computed here directly.
			    IsProcessing = true;
			    monthsOfDepreciationTextBox.Value = totalMonths;
			    CalculateMonthlyDepreciation();
			    IsProcessing = false;
			    ChangeEditStatus();
		    }
	    }

        #endregion

        #endregion

    }
}
