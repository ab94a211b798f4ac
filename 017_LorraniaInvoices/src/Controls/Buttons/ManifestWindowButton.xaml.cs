/*
 * Code-behind for a button control whose click handler opens the manifest window through the
 * static UIManager.
 */
using System.Windows;
using Lorrania.Invoices.UIManager;


namespace Lorrania.Invoices.Controls.Buttons
{
    /// <summary>
    /// Логика взаимодействия для ManifestWindowButton.xaml
    /// </summary>
    public partial class ManifestWindowButton
    {
        public ManifestWindowButton()
        {
            InitializeComponent();
        }

        private void ManifestWindowButtonDropDown_Click(object sender, RoutedEventArgs e)
        {
            // Unlike the invoice button, this call passes no mode, so any window setup is left to
            // UIManager.
            UIManager.UIManager.ShowManifestWindow();
        }
    }
}
