/*
 * Code-behind for the PO ribbon bar, a LorraniaUserControl whose content is declared entirely in
 * its paired XAML.
 */
using System.Windows;
using Lorrania.Controls;
using Lorrania.PurchaseOrders.Controls.Buttons;

namespace Lorrania.PreventiveMaintenanceMain.Controls.Ribbons.RibbonBars
{
    /// <summary>
    /// Interaction logic for LorraniaMaintenancePORibbonBar.xaml
    /// </summary>
    public partial class LorraniaMaintenancePORibbonBar : LorraniaUserControl
    {
        #region constructors
        /// <summary>
        /// constructor
        /// </summary>
        public LorraniaMaintenancePORibbonBar()
        {
            // Without this call the control stays empty, since its XAML content is never loaded.
            InitializeComponent();
        }
        #endregion
    }
}
