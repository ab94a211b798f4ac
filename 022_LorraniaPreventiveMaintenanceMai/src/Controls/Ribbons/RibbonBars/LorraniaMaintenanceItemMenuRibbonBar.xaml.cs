/*
 * A user control whose paired XAML contains only an empty named grid with no ribbon bar or
 * buttons; the constructor merely loads that markup.
 */
namespace Lorrania.PreventiveMaintenanceMain.Controls.Ribbons.RibbonBars
{
    using System.Windows;

    using Lorrania.Controls;
    using Lorrania.Maintenance.Controls.Buttons;

    /// <summary>
    /// Interaction logic for the LorraniaMaintenanceItemMenuRibbonBar.
    /// </summary>
    public partial class LorraniaMaintenanceItemMenuRibbonBar : LorraniaUserControl
    {
        /// <summary>
        /// Initializes a new instance of the LorraniaMaintenanceItemMenuRibbonBar class.
        /// </summary>
        public LorraniaMaintenanceItemMenuRibbonBar()
        {
            // Creates mainGrid from the XAML.
            this.InitializeComponent();
        }
    }
}
