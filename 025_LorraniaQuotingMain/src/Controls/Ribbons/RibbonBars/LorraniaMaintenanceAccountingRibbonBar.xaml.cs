/*
 * Collects the accounting upkeep buttons in one ribbon bar of the maintenance tab: ledger
 * accounts, terms, payment methods, calendar, currency codes, discounts and sales tax from the
 * maintenance assembly, plus the ship via button from a separate assembly. The buttons handle
 * their own clicks.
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
using Lorrania.ShipVias;
using Lorrania.ShipVias.Controls.Buttons;
using Lorrania.Maintenance.Controls.Buttons;


namespace Lorrania.QuotingMain.Controls.Ribbons.RibbonBars
{
    /// <summary>
    /// Interaction logic for LorraniaMaintenanceAccountingRibbonBar.xaml
    /// </summary>
    public partial class LorraniaMaintenanceAccountingRibbonBar : LorraniaUserControl
    {
        #region Constructor

        /// <summary>
        /// InitializeComponent creates the eight buttons; the ship via button needs the separate
        /// assembly that its markup namespace points to.
        /// </summary>
        public LorraniaMaintenanceAccountingRibbonBar()
        {
            InitializeComponent();
        }

        #endregion
    }
}
