// DrameTecHelpRibbonBar.xaml.cs

#region Using Directives

using System.Windows;
using System.Windows.Controls;
using DevComponents.WpfRibbon;
using Microsoft.Win32;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Inventory;
using Lorrania.BusinessObjects.Shipping;
using Lorrania.Client;
using Lorrania.Client.Security;
using Lorrania.Client.UIManager;
using CysaVio;
using CysaVio.Assembly;
using CysaVio.Collections;
using CysaVio.Logging;
using Lorrania.Services;
using Lorrania.Invoice.Controls.Buttons;
using Lorrania.Quoting.Controls.Buttons;
using Lorrania.Resources.LorraniaMessages;
using Lorrania.Trak.Controls.Buttons;
using Lorrania.Trak.Plugin;
using Lorrania.Trak.Security;
using Lorrania.Maintenance.Controls.Buttons;
using Lorrania.SalesOrders.Controls.Buttons;
using R = Lorrania.Resources.LorraniaMessages.Menu.Defaults;
using T = Lorrania.Resources.LorraniaMessages.Titles.Window;
using MenuDefaults = Lorrania.Resources.LorraniaMessages.Menu.Defaults;

#endregion

namespace Lorrania.Trak.Controls.Ribbons.RibbonBars
{
    /// <summary>
    ///     Interaction logic for DrameTecHelpRibbonBar.xaml
    /// </summary>
    public partial class DrameTecHelpRibbonBar
    {
        public DrameTecHelpRibbonBar()
        {
            InitializeComponent();
        }
    }
}
