/*
 * Holds the session buttons of the quoting tab, logout and exit, in a single ribbon bar. No window
 * reference is passed in, because the logout button finds its host window by itself when clicked.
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
using Lorrania.Quoting.BusinessObjects;
using Lorrania.Quoting.Services;
using Lorrania.Quoting.Services.Service;

using Lorrania.Client.UIManager;
using Lorrania.Client.EventManager.Util;
using Lorrania.Controls;
using Lorrania.Utilities;
using Lorrania.Utilities.Encrypt;
using CysaVio;
using Lorrania.Resources;
using Lorrania.Client.Util;
using Lorrania.QuotingMain.Controls.Buttons;

namespace Lorrania.QuotingMain.Controls.Ribbons.RibbonBars
{
    /// <summary>
    /// Interaction logic for LorraniaApplicationRibbonBar.xaml
    /// </summary>
    public partial class LorraniaApplicationRibbonBar : LorraniaUserControl
    {
        #region Constructor
        /// <summary>
        /// InitializeComponent creates the logout and exit buttons declared in the markup; their
        /// click handlers live in their own classes.
        /// </summary>
        public LorraniaApplicationRibbonBar()
        {
            InitializeComponent();
        }

        #endregion

    }
}
