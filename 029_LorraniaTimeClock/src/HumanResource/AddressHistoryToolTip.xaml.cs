/*
 * Shows one address record in a tool tip. SetData puts the inherited BusinessObject on the details
 * grid as its DataContext, then FillControls binds each field control to a property path on that
 * object.
 */
namespace Lorrania.TimeClock.HumanResource {
    /// <summary>
    /// Interaction logic for AddressHistoryToolTip.xaml
    /// </summary>
    public partial class AddressHistoryToolTip
    {
        public AddressHistoryToolTip()
        {
            InitializeComponent();
        }

        public override void SetData()
        {
            // The child controls inherit this DataContext, which is why the binding paths below
            // name only properties of the record.
            detailsInformationGrid.DataContext =  BusinessObject;
            FillControls();
        }

        private void FillControls()
        {
            nameTextBox.TextBox.SetBinding(System.Windows.Controls.TextBox.TextProperty, "Label");
            currentCheckBox.SetBinding(System.Windows.Controls.Primitives.ToggleButton.IsCheckedProperty, "IsCurrent");
            fromDatePicker.DatePicker.SetBinding(Lorrania.Controls.LorraniaDatePicker.ValueProperty, "FromDate");
            toDatePicker.DatePicker.SetBinding(Lorrania.Controls.LorraniaDatePicker.ValueProperty, "ToDate");
            
            address1TextBox.TextBox.SetBinding(System.Windows.Controls.TextBox.TextProperty, "Address1");
            address2TextBox.TextBox.SetBinding(System.Windows.Controls.TextBox.TextProperty, "Address2");
            addressAltTextBox.TextBox.SetBinding(System.Windows.Controls.TextBox.TextProperty, "AddressAlt");
            cityTextBox.TextBox.SetBinding(System.Windows.Controls.TextBox.TextProperty, "City");
            zipCodeTextBox.TextBox.SetBinding(System.Windows.Controls.TextBox.TextProperty, "ZipCode");
            // These three are plain text boxes, so they are bound directly rather than through an
            // inner TextBox. Each shows the Description of a nested object, and shows nothing if
            // that object is null.
            stateTextBox.SetBinding(System.Windows.Controls.TextBox.TextProperty, "State.Description");
            countryTextBox.SetBinding(System.Windows.Controls.TextBox.TextProperty, "Country.Description");
            regionTextBox.SetBinding(System.Windows.Controls.TextBox.TextProperty, "Region.Description");
        }
    }
}
