/*
 * A user control whose paired XAML puts six accounting buttons from the Maintenance assembly and
 * one ship-via button from the ShipVia assembly into a single ribbon bar.
 */
using System.Windows;

using Lorrania.Controls;
using Lorrania.Maintenance.Controls.Buttons;

namespace Lorrania.PreventiveMaintenanceMain.Controls.Ribbons.RibbonBars
{
    /// <summary>
    /// Interaction logic for the MaintenanceAccountingRibbonBar.
    /// </summary>
    public partial class LorraniaMaintenanceAccountingRibbonBar : LorraniaUserControl
    {
        /// <summary>
        /// Initializes a new instance of the MaintenanceAccountingRibbonBar class.
        /// </summary>
        public LorraniaMaintenanceAccountingRibbonBar()
        {
            // Loads the XAML that builds the bar.
            this.InitializeComponent();
        }
    }
}
