/*
 * Shows a splash window that sets a version label and a license customer label, fades its main
 * panel in, and calls CloseWindow after a delay when it is built with autoClose set. The delay
 * runs on a separate thread that sleeps and then queues CloseWindow on the window's dispatcher, so
 * the close runs on the UI thread. A click on the background image or on the main panel calls
 * CloseWindow at once.
 */
namespace Lorrania.PreventiveMaintenance
{
    using System;
    using System.Diagnostics;
    using System.Threading;
    using System.Windows;
    using System.Windows.Input;
    using System.Windows.Media.Animation;
    using Lorrania.BusinessObjects;
    using Lorrania.Controls;

    public partial class SplashScreen : LorraniaWindowUserControl
    {
        /// <summary>
        /// Used only by CloseThread; the fade in Fade has its own two-second TimeSpan, so changing
        /// one leaves the other as it is.
        /// </summary>
        private const int TIMEOUT = 2000; // in milliseconds = 2 seconds
        private bool _autoClose;

        public SplashScreen(bool autoClose)
            : base()
        {
            // Kept for Initialize, which starts the close thread only when this is true.
            this._autoClose = autoClose;
            this.UserContext = new LorraniaUserContext();

            this.InitializeComponent();
        }

        public override void Initialize()
        {
            this.versionLabel.Content = Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "Version") + ": " + 2011.1018.ToString(System.Globalization.CultureInfo.InvariantCulture);

            // Set Customer Info
            this.customerLabel.Content = Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "LicenseCustomer") + ": " + Lorrania.Client.Util.LicenseMaintenance.LIC_CUSTOMER;

            this.Fade();

            if (_autoClose)
            {
                new Thread(CloseThread).Start();
            }

            base.Initialize();
        }

        /// <summary>
        /// BeginInvoke takes a Delegate, so CloseWindow must be cast to a delegate type before it
        /// can be queued.
        /// </summary>
        public delegate void CloseDelegate();

        private void CloseThread()
        {
            Thread.Sleep(TIMEOUT);
            // Sleep blocks only the background thread. WPF objects can only be touched from their
            // own dispatcher thread, so CloseWindow is queued back there rather than called here.
            // Background priority lets pending input and rendering run first.
            this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background,
                (CloseDelegate)CloseWindow);
        }

        private void Fade()
        {
            Storyboard myStoryboard = new Storyboard();
            TimeSpan timeSpan = new TimeSpan(0, 0, 2);
            DoubleAnimation doubleAnimation = new DoubleAnimation();
            doubleAnimation.From = 0;
            doubleAnimation.To = 1.0;
            doubleAnimation.Duration = new Duration(timeSpan);

            // The animation finds the panel by name, and Begin(this) looks that name up within
            // this control; opacity goes from 0 to 1.
            Storyboard.SetTargetName(doubleAnimation, mainStackPanel.Name);
            Storyboard.SetTargetProperty(doubleAnimation, new PropertyPath(LorraniaStackPanel.OpacityProperty));

            myStoryboard.Children.Add(doubleAnimation);
            myStoryboard.Begin(this);
        }

        private void BackgroundImage_MouseDown(object sender, MouseButtonEventArgs e)
        {
            this.CloseWindow();
        }

        private void MainStackPanel_MouseDown(object sender, MouseButtonEventArgs e)
        {
            this.CloseWindow();
        }

        private void websiteLinkLabel_MouseDown(object sender, MouseButtonEventArgs e)
        {
            Process.Start("iexplore", "http://www.vendor.example");
        }

    }
}
