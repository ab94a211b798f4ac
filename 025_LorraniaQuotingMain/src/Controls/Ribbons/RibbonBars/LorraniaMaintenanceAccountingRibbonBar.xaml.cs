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
using Lorrania.BusinessObjects.Utilities;
using Lorrania.Services;
using Lorrania.Services.Maintenance.Service;
using CysaVio;
using Lorrania.Resources;
using Lorrania.Client.Util;
using Lorrania.Client.UIManager;
using Lorrania.Controls;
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
