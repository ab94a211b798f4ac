/*
 * Ribbon bar user control whose layout comes from its XAML markup; the constructor only loads that
 * markup.
 */
namespace Lorrania.QuotingMain.Controls.Ribbons.RibbonBars
{
    using System.Windows;

    using Lorrania.Controls;

    using Services;

    public partial class LorraniaMaintenanceOrganizationRibbonBar : LorraniaUserControl
    {
        /// <summary>
        /// Elements declared in the markup exist only after InitializeComponent runs.
        /// </summary>
        public LorraniaMaintenanceOrganizationRibbonBar()
        {
            // Ribbon bar initialization
            this.InitializeComponent();
        }
    }
}
