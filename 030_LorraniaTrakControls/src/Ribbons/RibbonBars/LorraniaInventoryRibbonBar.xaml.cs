// LorraniaInventoryRibbonBar.xaml.cs

#region Using Directives

using System.Windows;
using System.Windows.Controls;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Inventory.Classification;
using Lorrania.Client;
using Lorrania.Client.AssemblyInformation;
using Lorrania.Client.Controls;
using Lorrania.Client.Security;
using Lorrania.Client.UIManager;
using CysaVio;
using CysaVio.Assembly;
using CysaVio.Collections;
using CysaVio.Logging;
using CysaVio.String;
using Lorrania.Services;
using Lorrania.Inventory.Controls.Buttons;
using Lorrania.Inventory.Controls.Windows;
using Lorrania.Resources.LorraniaMessages;
using Lorrania.Trak.Controls.Buttons;
using Lorrania.Trak.Controls.Pages.LoadSave;
using Lorrania.Trak.Plugin;
using Lorrania.Trak.Security;
using R = Lorrania.Resources.LorraniaMessages.Menu.Defaults;
using T = Lorrania.Resources.LorraniaMessages.Titles.Window;
using MenuDefaults = Lorrania.Resources.LorraniaMessages.Menu.Defaults;
using Lorrania.PreventiveMaintenance.Controls.Buttons;

#endregion

namespace Lorrania.Trak.Controls.Ribbons.RibbonBars
{
    /// <summary>
    ///     Interaction logic for LorraniaInventoryRibbonBar.xaml
    /// </summary>
    public partial class LorraniaInventoryRibbonBar
    {
        public LorraniaInventoryRibbonBar()
        {
            InitializeComponent();
        }
    }
}
