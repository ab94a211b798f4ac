/*
 * Holds the session buttons of the quoting tab, logout and exit, in a single ribbon bar. No window
 * reference is passed in, because the logout button finds its host window by itself when clicked.
 */
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;

using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Utilities;
using Lorrania.Services;
using Lorrania.Services.Maintenance.Service;

using Lorrania.Client.UIManager;
using Lorrania.Controls;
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
