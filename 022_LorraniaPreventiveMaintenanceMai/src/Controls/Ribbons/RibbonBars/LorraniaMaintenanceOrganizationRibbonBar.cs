/*
 * Code-behind for a ribbon bar that derives from LorraniaUserControl; its only work is building
 * the visual content declared in the matching XAML when the control is constructed.
 */
using System.Windows;
using Lorrania.Controls;
using Lorrania.Maintenance.Controls.Buttons;
using Lorrania.PreventiveMaintenance.Controls.Buttons;

namespace Lorrania.PreventiveMaintenanceMain.Controls.Ribbons.RibbonBars
{
    /// <summary>
    /// Interaction logic for LorraniaMaintenanceOrganizationRibbonBar.xaml
    /// </summary>
    public partial class LorraniaMaintenanceOrganizationRibbonBar : LorraniaUserControl
    {
        #region constructors
        /// <summary>
        /// constructor
        /// </summary>
        public LorraniaMaintenanceOrganizationRibbonBar()
        {
            // Loads the compiled XAML; it must run before any element named in the markup is used,
            // or those fields are still null.
            InitializeComponent();
        }
        #endregion
    }
}
