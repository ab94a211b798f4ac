/*
 * Shows one product title on a label and, when the label is clicked, opens that product's download
 * package in the default browser and closes the window. The project type code given to the
 * constructor selects both the title and the download. Codes 1, 2 and 8 are handled. Any other
 * code leaves the label text unchanged and opens nothing, but a click still closes the window.
 */
using Lorrania.Client.Controls;
using Lorrania.Resources;
using PriveVik;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Lorrania.Client.CommonDialogs
{
    /// <summary>
    /// Interaction logic for DownloadLatestVersionUserControl.xaml
    /// </summary>
    public partial class DownloadLatestVersionUserControl : LorraniaMaintenanceDialogUserControl
    {
        /// <summary>
        /// Replaced by the constructor argument. Both switches below read it, so a new product code
        /// has to be added to both of them to get a title and a download.
        /// </summary>
        private int _projectType = -1;

        public DownloadLatestVersionUserControl(int projectType)
        {
            _projectType = projectType;
            this.InitializeComponent();
        }

        #region Initialize
        public override void Initialize()
        {
            base.Initialize();
        }

        protected override void SetupControlsForCreateNew()
        {
            // Fills in the title from the localized GUI text table, using each product's own
            // section and its Title key.
            switch (_projectType)
            {
                // Trak Pro
                case 1:
                    this.projectTypeLabel.Content = LorraniaGUILanguage.GetGUIText("Trak", "Title");
                    break;
                // QuoteIt
                case 2:
                    this.projectTypeLabel.Content = LorraniaGUILanguage.GetGUIText("QuotingMain", "Title");
                    break;
                // Maintenance
                case 8:
                    this.projectTypeLabel.Content = LorraniaGUILanguage.GetGUIText("PreventiveMaintenanceMain", "Title");
                    break;
            }
        }
        #endregion

        #region Region for Events
        private void ProjectTypeLabel_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Each handled code opens a fixed package address in the default browser.
            switch (_projectType)
            {
                // Trak Pro
                case 1:
                    MSystemUtils.OpenURLWithDefaultBrowser("http://downloads.vendor.example/attachments/137_TrakPro.zip");
                    break;
                // QuoteIt
                case 2:
                    MSystemUtils.OpenURLWithDefaultBrowser("http://downloads.vendor.example/attachments/114_QuoteIt.NET.zip");
                    break;
                // Maintenance
                case 8:
                    MSystemUtils.OpenURLWithDefaultBrowser("http://downloads.vendor.example/attachments/022_Maintenance.zip");
                    break;
            }

            // Runs after the switch whatever the code, so a click with an unhandled code only
            // closes the window.
            this.CloseWindow();
        }
        #endregion
    }
}
