/*
 * A user control whose paired XAML holds the purchase order ribbon bar in its named grid, so that
 * PreventiveMaintenanceMain.SetMenuStatus enables the bar by the licence; the constructor loads that markup.
 */
namespace Lorrania.PreventiveMaintenanceMain.Controls.Ribbons.RibbonBars
{
    using System.Windows;

    using DevComponents.WpfRibbon;

    using Lorrania.Controls;

    /// <summary>
    /// Interaction logic for the LorraniaMaintenancePOMenuRibbonBar.
    /// </summary>
    public partial class LorraniaMaintenancePOMenuRibbonBar : LorraniaUserControl
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the LorraniaMaintenancePOMenuRibbonBar class.
        /// </summary>
        public LorraniaMaintenancePOMenuRibbonBar()
        {
            // Creates the grid with its bar and sets the mainGrid field.
            this.InitializeComponent();
        }      

        #endregion
    }
}
