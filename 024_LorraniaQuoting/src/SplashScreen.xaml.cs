using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using LorraniaGUILanguage = Lorrania.Resources.LorraniaGUILanguage;
using LorraniaControls = Lorrania.Controls;
using Lorrania.BusinessObjects;
using Lorrania.Persistence;
using PriveVik;
using System.Data.SqlClient;
using System.Windows.Media.Animation;
using System.Threading;

namespace Lorrania.Quoting
{
    /// <summary>
    /// This class is used to present the splash screen to the user when Lorrania.Quoting starts.
    /// </summary>
    public partial class SplashScreen : LorraniaControls.LorraniaWindowUserControl
    {   
        private const int TIMEOUT = 2000;

        public delegate void CloseDelegate();

        private bool _autoClose;
        private string _customerName = "";

        public SplashScreen(bool autoClose, string customerName)
        {
            this._autoClose = autoClose;
            this._customerName = customerName;
            base.UserContext = new LorraniaUserContext();
            InitializeComponent();
        }

        /// <summary>
        /// The Initialize function is called when the user context is complete and the 
        /// Window is ready to be initialized.  This function will initialize the
        /// business objects.
        /// </summary>
        public override void Initialize()
        {
            this.versionLabel.Content = LorraniaGUILanguage.GetGUIText("Common", "Version") + ": " + 2011.1018.ToString(System.Globalization.CultureInfo.InvariantCulture);
            this.customerLabel.Content = LorraniaGUILanguage.GetGUIText("Common", "LicenseCustomer") + ": " + this._customerName;
            Fade();  // fades this window in.

            // if set to auto close
            if (this._autoClose)
            {
                // close after TIMEOUT
                Thread th = new Thread(CloseThread);
                th.Start();
            }

            base.Initialize();
        }

        private void CloseThread()
        {
            Thread.Sleep(TIMEOUT);

            // run this on the UI thread to avoid cross-thread UI issues
            this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background,
                                                new CloseDelegate(CloseWindow));
        }

        private void Fade()
        {
            Storyboard story = new Storyboard();

            TimeSpan ts = new TimeSpan(0, 0, 2);
            DoubleAnimation fadeInAnimation = new DoubleAnimation();
            fadeInAnimation.From = 0.0;
            fadeInAnimation.To = 1;
            fadeInAnimation.Duration = new Duration(ts);
            Storyboard.SetTargetName(fadeInAnimation, this.mainStackPanel.Name);
            Storyboard.SetTargetProperty(fadeInAnimation, new PropertyPath(System.Windows.Controls.Canvas.OpacityProperty));
            story.Children.Add(fadeInAnimation);
            story.Begin(this);
        }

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
            MSystemUtils.OpenURLWithDefaultBrowser("http://www.vendor.example");
        }
    }
}
