/*
 * Places the item, operation and accounting maintenance bars side by side in a horizontal stack,
 * forming the content of the main window's maintenance tab. The class holds no logic of its own;
 * everything it shows is declared in its markup, and each button inside the nested bars carries
 * its own behaviour.
 */
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;

using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Utilities;
using Lorrania.Services;
using Lorrania.Services.Maintenance.Service;
using CysaVio;
using Lorrania.Resources;
using Lorrania.Client.Util;
using Lorrania.Client.UIManager;
using Lorrania.Controls;

namespace Lorrania.QuotingMain.Controls.Ribbons.RibbonBars
{
    /// <summary>
    /// Interaction logic for LorraniaMaintenanceRibbonBar.xaml
    /// </summary>
    public partial class LorraniaMaintenanceRibbonBar : LorraniaUserControl
    {
        #region Constructor

        /// <summary>
        /// InitializeComponent builds the markup tree, which constructs the three nested ribbon
        /// bars in left-to-right order.
        /// </summary>
        public LorraniaMaintenanceRibbonBar()
        {
            InitializeComponent();
        }

        #endregion
    }
}
