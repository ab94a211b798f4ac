/*
 * Shows a single drop-down button whose click opens the quality-control report through UIManager;
 * the control keeps no state of its own.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Lorrania.Client.UIManager;
using Lorrania.Client.Controls;
using Lorrania.Controls;

namespace Lorrania.Client.Controls.Buttons
{
    /// <summary>
    /// Interaction logic for QualityControlReportButton.xaml
    /// </summary>
    public partial class QualityControlReportButton : LorraniaUserControl
    {
        public QualityControlReportButton()
        {
            InitializeComponent();
        }

        #region Event Handler

        private void QualityControlButtonDropDown_Click(object sender, RoutedEventArgs e)
        {
            // Written as UIManager.UIManager because inside Lorrania.Client the bare name resolves
            // to the Lorrania.Client.UIManager namespace rather than the class.
            UIManager.UIManager.ShowQualityControlReport();
        }

        #endregion
    }
}
