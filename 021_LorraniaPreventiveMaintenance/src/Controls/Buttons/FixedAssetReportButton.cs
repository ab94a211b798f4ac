/*
 * WPF user control with no state of its own; its click handler passes control to a static
 * UIManager method that opens the fixed asset report window.
 */
using System.Windows;
using System.Windows.Controls;
using Lorrania.Controls;
using Lorrania.PreventiveMaintenance.UIManager;

namespace Lorrania.PreventiveMaintenance.Controls.Buttons
{
    /// <summary>
    /// Interaction logic for FixedAssetReportButton.xaml
    /// </summary>
    public partial class FixedAssetReportButton : LorraniaUserControl
    {
        public FixedAssetReportButton()
        {
            InitializeComponent();        
        }

        private void FixedAssetReportButtonDropDown_Click(object sender, RoutedEventArgs e)
        {
            // UIManager is written twice because the bare name resolves to the namespace, so the
            // class inside it must be qualified.
            UIManager.UIManager.ShowFixedAssetReportButtonWindow();     
        }
    }
}
