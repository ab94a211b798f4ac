/*
 * Opens the general journal entry maintenance window when the drop-down is clicked, by calling the
 * static UIManager; the control keeps no state of its own.
 */
using Lorrania.Accounting.UIManager;
using Lorrania.BusinessObjects;
using Lorrania.Controls;


namespace Lorrania.Accounting.Controls.Buttons
{
    /// <summary>
    /// Interaction logic for GeneralJournalEntryButton.xaml
    /// </summary>
    public partial class GeneralJournalEntryButton : LorraniaUserControl
    {
        public GeneralJournalEntryButton()
        {
            InitializeComponent();
        }

        private void GeneralJournalEntryButtonDropDown_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // The namespace and the class are both named UIManager, hence the doubled name.
            UIManager.UIManager.ShowGeneralJournalEntryMaintenanceWindow();
        }
    }
}
