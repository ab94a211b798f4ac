/*
 * Shows the operation, operation formula and machine setup maintenance buttons in one ribbon bar
 * of the maintenance tab. All three come from the maintenance assembly and handle their own
 * clicks, so this class only builds the markup.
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
using Lorrania.Maintenance;

namespace Lorrania.QuotingMain.Controls.Ribbons.RibbonBars
{
    /// <summary>
    /// Interaction logic for LorraniaMaintenanceOperationRibbonBar.xaml
    /// </summary>
    public partial class LorraniaMaintenanceOperationRibbonBar : LorraniaUserControl
    {
        #region Constructor

        /// <summary>
        /// InitializeComponent creates the three buttons in the order they are declared in the
        /// markup.
        /// </summary>
        public LorraniaMaintenanceOperationRibbonBar()
        {
            InitializeComponent();
        }

        #endregion

    }
}
