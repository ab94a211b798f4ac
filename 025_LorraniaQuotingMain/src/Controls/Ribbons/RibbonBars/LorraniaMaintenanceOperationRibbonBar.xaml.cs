/*
 * Shows the operation, operation formula and machine setup maintenance buttons in one ribbon bar
 * of the maintenance tab. All three come from the maintenance assembly and handle their own
 * clicks, so this class only builds the markup.
 */
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;

using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Maintenance;
using Lorrania.BusinessObjects.Inventory;
using Lorrania.BusinessObjects.Purchasing;
using Lorrania.BusinessObjects.Utilities;
using Lorrania.BusinessObjects.Receiving;
using Lorrania.Services;
using Lorrania.Services.Inventory.Service;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Services.Receiving.Service;
using Lorrania.Utilities;
using Lorrania.Utilities.Encrypt;
using CysaVio;
using Lorrania.Resources;
using Lorrania.Client.Util;
using Lorrania.Client.UIManager;
using Lorrania.Client.EventManager.Util;
using Lorrania.Controls;
using Lorrania.Quoting.BusinessObjects;
using Lorrania.Quoting.Services;
using Lorrania.Quoting.Services.Service;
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
