// LorraniaInventoryRibbonBar.xaml.cs

#region Using Directives

using System.Windows;
using System.Windows.Controls;
using Lorrania.BusinessObjects;
using Lorrania.Client;
using Lorrania.Client.Controls;
using Lorrania.Client.Security;
using Lorrania.Client.UIManager;
using CysaVio;
using Lorrania.Services;
using Lorrania.Inventory.Controls.Buttons;
using Lorrania.Trak.Controls.Buttons;
using Lorrania.PreventiveMaintenance.Controls.Buttons;

#endregion

namespace Lorrania.Trak.Controls.Ribbons.RibbonBars
{
    /// <summary>
    ///     Interaction logic for LorraniaInventoryRibbonBar.xaml
    /// </summary>
    public partial class LorraniaInventoryRibbonBar
    {
        /// <summary>
        /// All of this inventory ribbon bar's content and event wiring lives in its XAML, so the
        /// constructor only has to load that markup.
        /// </summary>
        public LorraniaInventoryRibbonBar()
        {
            // Runs in the constructor so the bar is fully built before the ribbon that hosts it
            // measures or shows it; the generated loader skips any later call once content is
            // loaded.
            InitializeComponent();
        }
    }
}
