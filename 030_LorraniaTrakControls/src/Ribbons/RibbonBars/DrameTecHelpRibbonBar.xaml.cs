// DrameTecHelpRibbonBar.xaml.cs

#region Using Directives

using System.Windows;
using System.Windows.Controls;
using DevComponents.WpfRibbon;
using Microsoft.Win32;
using Lorrania.BusinessObjects;
using Lorrania.Client;
using Lorrania.Client.Security;
using Lorrania.Client.UIManager;
using CysaVio;
using Lorrania.Services;
using Lorrania.Trak.Controls.Buttons;

#endregion

namespace Lorrania.Trak.Controls.Ribbons.RibbonBars
{
    /// <summary>
    ///     Interaction logic for DrameTecHelpRibbonBar.xaml
    /// </summary>
    public partial class DrameTecHelpRibbonBar
    {
        /// <summary>
        /// Constructs the help ribbon bar; its layout and buttons are declared in XAML, and this
        /// code-behind adds no logic beyond loading them.
        /// </summary>
        public DrameTecHelpRibbonBar()
        {
            // Parses the compiled markup and creates the named child elements; fields for those
            // elements stay null until this call returns.
            InitializeComponent();
        }
    }
}
