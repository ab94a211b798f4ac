// LorraniaMaintenanceOrganizationRibbonBar.xaml.cs

#region Using Directives

using System.Windows;
using System.Windows.Controls;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Maintenance.Organization;
using Lorrania.Client;
using Lorrania.Client.Configuration.Deployment;
using Lorrania.Client.Configuration.Workspace;
using Lorrania.Client.Security;
using Lorrania.Client.UIManager;
using CysaVio;
using CysaVio.Assembly;
using CysaVio.Collections;
using CysaVio.DateTimeFoundation;
using CysaVio.Encryption;
using CysaVio.Mail;
using CysaVio.Mail.Attachment;
using CysaVio.Text;
using Lorrania.Maintenance.Controls.Buttons;
using Lorrania.Resources.LorraniaMessages;
using Lorrania.Services;
using Lorrania.Trak.Controls.Buttons;
using Lorrania.Trak.Plugin;
using Lorrania.Trak.Security;
using MenuDefaults = Lorrania.Resources.LorraniaMessages.Menu.Defaults;
using R = Lorrania.Resources.LorraniaMessages.Menu.Defaults;
using T = Lorrania.Resources.LorraniaMessages.Titles.Window;

#endregion

namespace Lorrania.Trak.Controls.Ribbons.RibbonBars
{
    /// <summary>
    ///     Interaction logic for LorraniaMaintenanceOrganizationRibbonBar.xaml
    /// </summary>
    public partial class LorraniaMaintenanceOrganizationRibbonBar
    {
        public LorraniaMaintenanceOrganizationRibbonBar()
        {
            InitializeComponent();
        }
    }
}
