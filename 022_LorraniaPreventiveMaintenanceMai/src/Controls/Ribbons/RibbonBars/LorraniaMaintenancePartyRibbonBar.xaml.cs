/*
 * A user control whose paired XAML lays out a grid holding one ribbon bar with four buttons from
 * the Maintenance assembly; the code-behind only loads that markup.
 */
namespace Lorrania.PreventiveMaintenanceMain.Controls.Ribbons.RibbonBars
{
    using System.Windows;

    using Lorrania.Controls;
    using Lorrania.Maintenance.Controls.Buttons;

    /// <summary>
    /// Interaftion logic for the LorraniaMaintenancePartyRibbonBar.
    /// </summary>
    public partial class LorraniaMaintenancePartyRibbonBar : LorraniaUserControl
    {       
        /// <summary>
        /// Initializes a new instance of the LorraniaMaintenancePartyRibbonBar class.
        /// </summary>
        public LorraniaMaintenancePartyRibbonBar()
        {
            // Builds the grid, bar and buttons from the XAML and fills their named fields; without
            // it the control shows nothing.
            this.InitializeComponent();
        }
    }
}
