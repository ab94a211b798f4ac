/*
 * Shows an About panel with the program title for the current project type, the version with the
 * executing assembly's last-write time, and the licensed customer. The panel fades in, and any
 * click on it closes the window. With auto-close enabled, a background thread waits `TIMEOUT` and
 * then asks the UI thread to close the window.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Lorrania.BusinessObjects;
using Lorrania.Client.Controls;
using Lorrania.Client.Util;
using PriveVik;
using System.Threading;
using System.Windows.Threading;
using Lorrania.Resources;
using System.Reflection;
using System.IO;

namespace Lorrania.Client.CommonDialogs
{
    /// <summary>
    /// Interaction logic for AboutWindowUserControl.xaml
    /// </summary>
    public partial class AboutWindowUserControl : LorraniaMaintenanceDialogUserControl
    {
        /// <summary>
        /// The auto-close delay, in milliseconds (2 seconds).
        /// </summary>
        private const int TIMEOUT = 2 * 1000;

        public delegate void CloseDelegate();

        private bool _autoClose = false;
        private string _version = "";
        private string _customer = "";

        public AboutWindowUserControl(bool autoClose, string version, string customer)
        {
            _autoClose = autoClose;
            _version = version;
            _customer = customer;
            // A fresh user context is created here because `Initialize` reads its `Project` to
            // choose the title.
            UserContext = new LorraniaUserContext();
            InitializeComponent();
        }

        public override void Initialize()
        {
            // The assembly file's last-write time is shown next to the version string.
            string fullPath = Assembly.GetExecutingAssembly().Location;
            var fileInfo = new FileInfo(fullPath);
            string binDate = fileInfo.LastWriteTime.ToString();

            // Project types not listed here leave `programLabel` with whatever content it already
            // has.
            switch (UserContext.Project)
            {
                case ProjectType.Tracking:
                    programLabel.Content = LorraniaGUILanguage.GetGUIText("Trak", "Title");
                    break;
                case ProjectType.Quoting:
                    programLabel.Content = LorraniaGUILanguage.GetGUIText("QuotingMain", "Title");
                    break;
                case ProjectType.PreventiveMaintenance:
                    programLabel.Content = LorraniaGUILanguage.GetGUIText("PreventiveMaintenanceMain", "Title");
                    break;
            }

            versionLabel.Content = LorraniaGUILanguage.GetGUIText("Common", "Version") + ": " + _version + " - " + binDate;
            customerLabel.Content = LorraniaGUILanguage.GetGUIText("Common", "LicenseCustomer") + ": " + _customer;

            Fade();

            if (_autoClose)
            {
                // A separate thread is used so the sleep in `CloseThread` does not block the UI
                // thread.
                new Thread(CloseThread).Start();
            }

            base.Initialize();
        }

        private void CloseThread()
        {
            Thread.Sleep(TIMEOUT);
            // `CloseWindow` is called through the dispatcher because WPF controls may only be
            // touched from the thread that owns them.
            Dispatcher.BeginInvoke(DispatcherPriority.Background, new CloseDelegate(CloseWindow));
        }

        private void Fade()
        {
            var storyBoard = new Storyboard();
            var duration = new Duration(TimeSpan.FromSeconds(2));

            var fadeIn = new DoubleAnimation { From = 0.0, To = 1.0, Duration = duration };
            // The target is set by name, so `Begin(this)` below must pass this control as the
            // scope in which `mainStackPanel`'s name is resolved.
            Storyboard.SetTargetName(fadeIn, mainStackPanel.Name);
            Storyboard.SetTargetProperty(fadeIn, new PropertyPath(OpacityProperty));

            storyBoard.Children.Add(fadeIn);
            storyBoard.Begin(this);
        }

        //---------------------------------------------------------------
        #region Event Handlers
        //---------------------------------------------------------------
        private void BackgroundImage_MouseDown(object sender, MouseButtonEventArgs e)
        {
            CloseWindow();
        }

        private void MainStackPanel_MouseDown(object sender, MouseButtonEventArgs e)
        {
            CloseWindow();
        }

        private void websiteLinkLabel_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Opens the product website in the system's default browser.
            MSystemUtils.OpenURLWithDefaultBrowser("http://www.product-site.example");
        }
        #endregion
    }
}
