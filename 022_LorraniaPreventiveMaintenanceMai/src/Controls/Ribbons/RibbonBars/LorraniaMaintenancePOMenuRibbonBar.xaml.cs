/*
 * A user control whose paired XAML holds only an empty named grid, so it adds no ribbon bar or
 * buttons; the constructor just loads that markup.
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
            // Creates the empty grid and sets the mainGrid field.
            this.InitializeComponent();
        }      

        #endregion
    }
}
