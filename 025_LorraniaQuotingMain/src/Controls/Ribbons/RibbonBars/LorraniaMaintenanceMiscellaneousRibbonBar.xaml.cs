/*
 * Hides the report group, report and system comment buttons in production mode and shows them
 * otherwise.
 */
using System.Windows;

using Lorrania.Controls;
using CysaVio;

#pragma warning disable 1591

namespace Lorrania.QuotingMain.Controls.Ribbons.RibbonBars
{
    /// <summary>
    /// Interaction logic for LorraniaMaintenanceMiscellaneousRibbonBar.xaml
    /// </summary>
    public partial class LorraniaMaintenanceMiscellaneousRibbonBar : LorraniaUserControl
    {
        public LorraniaMaintenanceMiscellaneousRibbonBar()
        {
            InitializeComponent();

			if (ZalteVex.PRODUCTION_MODE == true)
			{
				SetVisiblity(Visibility.Hidden);
				// Hidden still reserves layout space, so zero width and height keep the buttons
				// from leaving a gap.
				SetLength();
			}
			else
			{
				SetVisiblity(Visibility.Visible);
			}
        }

        private void SetLength()
        {
            reportGroupButton.Width = 0;
            reportGroupButton.Height = 0;
            reportButton.Width = 0;
            reportButton.Height = 0;
            systemCommentButton.Width = 0;
            systemCommentButton.Height = 0;
        }
        /// <summary>
        /// Sets the same visibility on all three buttons.
        /// </summary>
        private void SetVisiblity(Visibility q)
        {
            reportGroupButton.Visibility = q;
            reportButton.Visibility = q;
            systemCommentButton.Visibility = q;
        }
    }
}
#pragma warning restore 1591
