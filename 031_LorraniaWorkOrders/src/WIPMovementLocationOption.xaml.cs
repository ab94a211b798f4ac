/*
 * Keeps a single location string for a maintenance dialog: the constructor stores the value given,
 * SetupControls shows it in the text box, and CorrectSaveData copies the edited text back into
 * Location. The search and quick-add buttons open location dialogs and, when one returns a
 * location, replace the text box contents with its full location text.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Lorrania.BusinessObjects;
using Lorrania.Services;
using Lorrania.Client.Controls;
using Lorrania.Client.UIManager;
using Lorrania.Client;
using Lorrania.Resources;

namespace Lorrania.WorkOrders
{
    #region Class WIPMovementLocationOption

    public partial class WIPMovementLocationOption : LorraniaMaintenanceDialogUserControl
    {
        #region Properties

        // WIP Movement Location option
        public string Location { get; set; }

        #endregion

        #region Constructors and methods

        // Fill in the parameters            
        public WIPMovementLocationOption(string location)
        {
            Location = location;
            InitializeComponent();
        }

        // Display the location
        protected override void SetupControls()
        {
            // A null Location leaves the text box with whatever InitializeComponent set.
            if (Location != null)
                locationTextBox.Text = Location;
            base.SetupControls();
        }

        // Search the location database
        private void SearchLocationButton_Click(object sender, RoutedEventArgs e)
        {
            SearchForLocation();
        }

        // Get data from the editing controls
        protected override void CorrectSaveData()
        {
            // Text typed by hand is saved as it stands, even if no search matched it.
            Location = locationTextBox.Text;
        }

        // Look for the location in the database
        private void SearchForLocation()
        {
            Lorrania.BusinessObjects.Location locationInfo = null;
            var location = locationTextBox.Text;

            // The search starts from the current text; the string passed back by ref is not used
            // afterwards.
            UIManager.UIManager.ShowLocationSearchDialog(ref location, ref locationInfo);

            // When no location object comes back, the text box keeps its current text.
            if (locationInfo != null)
            {
                locationTextBox.Text = locationInfo.FullLocation;
            }
        }

        private void AddLocationButton_Click(object sender, RoutedEventArgs e)
        {
            var location = UIManager.UIManager.ShowLocationQuickAddDialog();
            if (location != null)
                locationTextBox.Text = location.FullLocation;
        }

        #endregion
    }

    #endregion
}
