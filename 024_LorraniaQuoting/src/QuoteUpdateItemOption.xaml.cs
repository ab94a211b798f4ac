/*
 * Lets the user choose which parts of a quote item to update and reports the choice as bit flags
 * in UpdateModules. SetupControls starts with the "only update for" option selected and both
 * checkboxes cleared, and the radio handlers enable or disable the checkboxes. SaveData builds the
 * flags and closes the dialog with OK.
 */
using Lorrania.Controls;
using Lorrania.Client.Controls;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Forms;

namespace Lorrania.Quoting
{
    /// <summary>
    /// Interaction logic for QuoteUpdateItemOption.xaml
    /// </summary>
    public partial class QuoteUpdateItemOption : LorraniaMaintenanceDialogUserControl
    {
        /// <summary>
        /// Each flag is a distinct bit so they can be OR-ed together, and both set gives 3.
        /// </summary>
        private const int UpdateModuleBasePrice = 1;
        private const int UpdateModuleWeight = 2;

        public QuoteUpdateItemOption()
        {
            InitializeComponent();  
        }

        /// <summary>
        /// Set by SaveData: 0 when nothing is checked, 1 for base price, 2 for weight, 3 for both.
        /// </summary>
        public int UpdateModules { get; set; }
        
        
        protected override void SetupControls()
        {
            onlyUpdateForRadioButton.IsChecked = true;
            basePriceCheckBox.IsChecked = false;
            weightCheckBox.IsChecked = false;
            base.SetupControls();
        }

        protected override bool SaveData()
        {
            // IsChecked is nullable, so comparing to true treats null as unchecked.
            if (onlyUpdateForRadioButton.IsChecked == true)
            {
                int modules = 0;
                if (basePriceCheckBox.IsChecked == true)
                {
                    modules |= UpdateModuleBasePrice;
                }
                if (weightCheckBox.IsChecked == true)
                {
                    modules |= UpdateModuleWeight;
                }
                this.UpdateModules = modules;
            }
            else
            {
                // The other option updates every module, giving 3 whatever the disabled checkboxes
                // show.
                int modules = 0;
                modules |= UpdateModuleBasePrice;
                modules |= UpdateModuleWeight;
                this.UpdateModules = modules;
            }
            DialogResult = DialogResult.OK;

            return true;
        }

        private void UpdateAllToItemRadioButton_Checked(object sender, RoutedEventArgs e)
        {
            this.basePriceCheckBox.IsEnabled = false;
            this.weightCheckBox.IsEnabled = false;
        }

        private void OnlyUpdateForRadioButton_Checked(object sender, RoutedEventArgs e)
        {
            this.basePriceCheckBox.IsEnabled = true;
            this.weightCheckBox.IsEnabled = true;
        }
    }
}
