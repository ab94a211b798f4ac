/*
 * A user control whose paired XAML puts four buttons from the PreventiveMaintenance assembly into
 * one ribbon bar inside a grid; the constructor only loads that markup.
 */
namespace Lorrania.PreventiveMaintenanceMain.Controls.Ribbons.RibbonBars
{
    using Lorrania.Controls;
 
    /// <summary>
    /// Interaftion logic for the LorraniaPreventiveMaintenanceRibbonBar.
    /// </summary>
    public partial class LorraniaPreventiveMaintenanceRibbonBar : LorraniaUserControl
    {

        /// <summary>
        /// Initializes a new instance of the LorraniaPreventiveMaintenanceRibbonBar class.
        /// </summary>
        public LorraniaPreventiveMaintenanceRibbonBar()
        {
            // Loads that markup; skipping it leaves an empty control.
            this.InitializeComponent();
        }
    }
}
