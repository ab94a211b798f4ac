/*
 * Collects the user's choices for a quote rate update: which cost categories to refresh, whether
 * to update the whole assembly, and which overhead rate type to apply. SetupControls fills the
 * rate type list and sets the default check states. SaveData then copies everything into a new
 * QuoteUpdateRatesUtil and closes the dialog with OK.
 */
using Lorrania.BusinessObjects;
using Lorrania.Client.Controls;
using Lorrania.Resources;
using Lorrania.Client.Util;
using Lorrania.Services.Cache;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;

namespace Lorrania.Quoting
{
    /// <summary>
    /// Interaction logic for QuoteUpdateRatesOption.xaml
    /// </summary>
    public partial class QuoteUpdateRatesOption : LorraniaMaintenanceDialogUserControl
    {
        
        public QuoteUpdateRatesOption()
        {
            InitializeComponent();

        }

        /// <summary>
        /// Replaced with a fresh instance on every SaveData call, so it holds only the latest
        /// choices.
        /// </summary>
        public QuoteUpdateRatesUtil QuoteUpdateRatesUtil { get; set; }

        protected override void SetupControls()
        {
            
            // The rate type list is loaded before the check boxes are set and before the base
            // setup runs.
            LoadOverheadRateTypeComboBoxData();

            updateEntireAssemplyCheckBox.IsChecked = true;

            hardwareCheckBox.IsChecked = false;
            kitCheckBox.IsChecked = false;
            materialCheckBox.IsChecked = false;
            operationCheckBox.IsChecked = false;
            outsideProcessingCheckBox.IsChecked = false;
            standardCheckBox.IsChecked = false;

            base.SetupControls();
        }

        private void LoadOverheadRateTypeComboBoxData()
        {
            // IsProcessing is true only while the combo box is being filled.
            IsProcessing = true;

            GenericUtil<OverheadRateType>.LoadComboBoxCachedData(CachedData.OverheadRateTypeList, overheadRateTypeComboBox);

            overheadRateTypeComboBox.Items.SortDescriptions.Add(new SortDescription("Description", ListSortDirection.Ascending));
            // After sorting, this index selects the fourth entry in ascending description order.
            overheadRateTypeComboBox.SelectedIndex = 3;

            overheadRateTypeComboBox.DisplayMemberPath = "Description";

            IsProcessing = false;
        }

        protected override bool SaveData()
        {

            QuoteUpdateRatesUtil = new QuoteUpdateRatesUtil();


            // Resetting first means only the assignments below decide the result.
            QuoteUpdateRatesUtil.ResetAll();
            QuoteUpdateRatesUtil.Hardware_Supplies = hardwareCheckBox.IsChecked.Value;
            QuoteUpdateRatesUtil.Kit = kitCheckBox.IsChecked.Value;
            QuoteUpdateRatesUtil.Material = materialCheckBox.IsChecked.Value;
            QuoteUpdateRatesUtil.Operation = operationCheckBox.IsChecked.Value;
            QuoteUpdateRatesUtil.OutsideProcessing = outsideProcessingCheckBox.IsChecked.Value;
            QuoteUpdateRatesUtil.Standard = standardCheckBox.IsChecked.Value;
            QuoteUpdateRatesUtil.UpdateAssembly = updateEntireAssemplyCheckBox.IsChecked.Value;

            // UpdateType becomes true when at least one of the six categories is unchecked. When
            // all six are checked, it keeps whatever value ResetAll left.
            if (!QuoteUpdateRatesUtil.Hardware_Supplies || !QuoteUpdateRatesUtil.Kit || !QuoteUpdateRatesUtil.Material ||
                !QuoteUpdateRatesUtil.Operation || !QuoteUpdateRatesUtil.OutsideProcessing ||
                !QuoteUpdateRatesUtil.Standard)
            {
                QuoteUpdateRatesUtil.UpdateType = true;
            }

            // The `as` cast yields null when nothing is selected.
            var overheadRateType = overheadRateTypeComboBox.SelectedItem as OverheadRateType;

            QuoteUpdateRatesUtil.OverheadRateType = overheadRateType;

            DialogResult = System.Windows.Forms.DialogResult.OK;

            return true;
        }

        /// <summary>
        /// Copies the current state of updateAllCheckBox onto the six category boxes. The
        /// update-entire-assembly box is left unchanged.
        /// </summary>
        private void UpdateAllCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            hardwareCheckBox.IsChecked = updateAllCheckBox.IsChecked.Value;
            kitCheckBox.IsChecked = updateAllCheckBox.IsChecked.Value;
            materialCheckBox.IsChecked = updateAllCheckBox.IsChecked.Value;
            operationCheckBox.IsChecked = updateAllCheckBox.IsChecked.Value;
            outsideProcessingCheckBox.IsChecked = updateAllCheckBox.IsChecked.Value;
            standardCheckBox.IsChecked = updateAllCheckBox.IsChecked.Value;
        }
    }
}
