/*
 * Groups nine item maintenance buttons, such as item, commodity, location, catalog and unit of
 * measure, in one ribbon bar of the maintenance tab. Each button comes from the maintenance
 * assembly and carries its own behaviour, so this class only builds the markup.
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
    /// Interaction logic for LorraniaMaintenanceItemRibbonBar.xaml
    /// </summary>
    public partial class LorraniaMaintenanceItemRibbonBar : LorraniaUserControl
    {
        #region Constructor

        /// <summary>
        /// Builds the nine buttons in the order declared in the markup.
        /// </summary>
        public LorraniaMaintenanceItemRibbonBar()
        {
            InitializeComponent();
        }

        #endregion

    }
}
