/*
 * A user control whose paired XAML places nine item, catalog, location and unit-of-measure buttons
 * in one ribbon bar; the code-behind just loads it.
 */
using System.Windows;
using Lorrania.Controls;
using Lorrania.Maintenance.Controls.Buttons;

namespace Lorrania.PreventiveMaintenanceMain.Controls.Ribbons.RibbonBars
{
    /// <summary>
    /// Interaction logic for the MaintenanceItemRibbonBar.
    /// </summary>
    public partial class LorraniaMaintenanceItemRibbonBar : LorraniaUserControl
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the MaintenanceItemRibbonBar class.
        /// </summary>
        public LorraniaMaintenanceItemRibbonBar()
        {
            // Builds the bar from the XAML and fills its named button fields.
            this.InitializeComponent();
        }

        #endregion
    }
}
