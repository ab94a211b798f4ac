/*
 * A user control whose paired XAML holds the item ribbon bar in its named grid, so that
 * PreventiveMaintenanceMain.SetMenuStatus enables the bar by the licence; the constructor loads that markup.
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
