/*
 * Takes the first slot of the quoting tab, ahead of the application bar that holds logout and
 * exit. Its markup declares only an empty grid, so the bar contributes no controls, and the class
 * does nothing beyond building that markup.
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

namespace Lorrania.QuotingMain.Controls.Ribbons.RibbonBars
{
    /// <summary>
    /// Interaction logic for LorraniaQuotingMainRibbonBar.xaml
    /// </summary>
    public partial class LorraniaQuotingMainRibbonBar : LorraniaUserControl
    {
        #region Constructor

        /// <summary>
        /// InitializeComponent creates only the empty grid declared in the markup.
        /// </summary>
        public LorraniaQuotingMainRibbonBar()
        {
            InitializeComponent();
        }

        #endregion

    }
}
