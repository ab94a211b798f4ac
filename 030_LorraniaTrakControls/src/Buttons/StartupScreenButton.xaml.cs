// StartupScreenButton.xaml.cs


using Lorrania.BusinessObjects;
using Lorrania.Client;
using Lorrania.Client.Security;
using Lorrania.Client.UIManager;
using CysaVio;
using Lorrania.Services;
using System.Windows;

namespace Lorrania.Trak.Controls.Buttons
{
    /// <summary>
    /// Interaction logic for StartupScreenButton.xaml
    /// </summary>
    public partial class StartupScreenButton
    {
        /// <summary>
        /// Builds the button from its XAML markup; the only behaviour in this code-behind is the
        /// click handler below.
        /// </summary>
        public StartupScreenButton()
        {
            // Loads the compiled XAML and connects the event handlers it names, so it must run
            // before any named element is used.
            InitializeComponent();
        }

        /// <summary>
        /// Ignores the sender and event arguments, so every click has the same effect.
        /// </summary>
        private void StartupScreenButtonDropDown_Click(object sender, RoutedEventArgs e)
        {
            // Hands the work to the static UIManager, so this button keeps no reference to the
            // window it opens.
            UIManager.ShowStartupWindow();
        }
    }
}
