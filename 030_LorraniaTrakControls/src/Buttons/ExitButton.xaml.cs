/*
 * Code-behind for a drop-down button that shuts the application down when clicked.
 */
using System.Windows;
using System.Windows.Controls;

using Lorrania.Client.Util;

namespace Lorrania.Trak.Controls.Buttons
{
    public partial class ExitButton : Lorrania.Controls.LorraniaUserControl
    {
        public ExitButton()
        {
            InitializeComponent();
        }

        private void ExitButtonDropDown_Click(object sender, RoutedEventArgs e)
        {
            // Hands shutdown to Trak.ShutdownApp rather than closing any window here.
            Trak.ShutdownApp();
        }
    }
}
