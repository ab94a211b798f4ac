// LorraniaMaintenanceOrganizationRibbonBar.xaml.cs

#region Using Directives

using System.Windows;
using System.Windows.Controls;
using Lorrania.BusinessObjects;
using Lorrania.Client;
using Lorrania.Client.Security;
using Lorrania.Client.UIManager;
using CysaVio;
using Lorrania.Maintenance.Controls.Buttons;
using Lorrania.Services;
using Lorrania.Trak.Controls.Buttons;

#endregion

namespace Lorrania.Trak.Controls.Ribbons.RibbonBars
{
    /// <summary>
    ///     Interaction logic for LorraniaMaintenanceOrganizationRibbonBar.xaml
    /// </summary>
    public partial class LorraniaMaintenanceOrganizationRibbonBar
    {
        /// <summary>
        /// Constructs the maintenance organization ribbon bar; it holds no state or handlers of its
        /// own, so any change in behaviour belongs in its XAML.
        /// </summary>
        public LorraniaMaintenanceOrganizationRibbonBar()
        {
            // Creates the child elements declared in markup and sets their named fields, which are
            // usable only after this call completes.
            InitializeComponent();
        }
    }
}
