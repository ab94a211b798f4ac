/*
 * Shows a small status window near the lower-right corner, with a single shared instance reached
 * through static members. The constructor sizes the window from the message length and positions
 * it inside the work area. ChangeMessage rewrites the label of that instance when one exists.
 * ShowWaitDialog starts a timer whose Elapsed handler calls CloseDialog. When the thread field is
 * set, CloseDialog fades the window out on its dispatcher and closes it, and in every case it
 * stops and disposes any pending timer.
 */
namespace Lorrania.Controls
{
    using System;
    using System.Windows;
    using System.Windows.Media.Animation;
    using System.Windows.Threading;
    using System.Timers;

    /// <summary>
    /// Interaction logic for StatusMessageBox.xaml
    /// </summary>
    public partial class StatusMessageBox : LorraniaWindow
    {
        #region Fields

        /// <summary>
        /// Only tested and cleared here; while it is non-null, CloseDialog fades and closes the
        /// window.
        /// </summary>
        private static System.Threading.Thread _displayDialogThread;
        private static System.Timers.Timer _displayDialogTimer;
        /// <summary>
        /// The instance all static methods act on; it is set to null once its fade-out completes.
        /// </summary>
        private static StatusMessageBox _statusMessageBox;

        #endregion

        #region Constructors

        public StatusMessageBox(string message)
        {
            InitializeComponent();

            // Set the label content to the message
            messageLabel.Content = message;

            // Estimate the text width from the label's current font size
            double textWidth = message.Length * (messageLabel.FontSize - 2);
            // Example: a 20-character message at font size 12 gives 20 × 10 = 200, so the window
            // is 250 wide.
            this.Width = textWidth + 50;

            // Position the message box on the bottom right, allowing 20 pixels of margin
            Left = SystemParameters.WorkArea.Right - this.Width - 20;
            // Uses the Height set by InitializeComponent, since only Width is computed here.
            Top = SystemParameters.WorkArea.Bottom - this.Height - 20;
        }

        #endregion

        #region Methods

        public static void ChangeMessage(string message)
        {
            // If the status message box window has already been launched
            if (_statusMessageBox != null)
            {
                // Change the label content to the new message
                _statusMessageBox.messageLabel.Content = message;
            }
        }

        public static void ShowWaitDialog(string message, double duration)
        {
            // A call while a timer already exists does nothing, so the first duration stays in
            // effect.
            if (_displayDialogTimer == null)
            {
                // The interval is in milliseconds. Elapsed runs on a thread-pool thread, which is
                // why CloseDialog reaches the window only through its Dispatcher.
                _displayDialogTimer = new System.Timers.Timer(duration);
                _displayDialogTimer.Elapsed += new ElapsedEventHandler(DisplayDialogTimer_Elapsed);
                _displayDialogTimer.Start();
            }
        }

        private static void DisplayDialogTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            CloseDialog();
        }

        public static void CloseDialog()
        {
            if (_displayDialogThread != null)
            {
                // If there is a dialog that is being displayed
                if (_statusMessageBox != null)
                {
                    // Close the dialog
                    _statusMessageBox.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(delegate()
                        {
                            // Checked again inside the queued action because the field may have
                            // been cleared between queuing and running.
                            if (_statusMessageBox != null)
                            {
                                Storyboard fadeAway = (Storyboard)_statusMessageBox.FindResource("FadeAway");
                                // After the FadeAway animation ends, Close is queued on the
                                // dispatcher and the field is cleared, so later calls find no
                                // window.
                                fadeAway.Completed += (sender, e) =>
                                {
                                    if (_statusMessageBox != null)
                                    {
                                        _statusMessageBox.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(_statusMessageBox.Close));
                                        _statusMessageBox = null;
                                    }
                                };

                                _statusMessageBox.BeginStoryboard(fadeAway);
                            }
                }));
                }
                
                	// Cleared even when no window existed, so a repeated call skips the fade.
                	_displayDialogThread = null;
            }

            // Exchange takes and clears the field in one atomic step, so when the timer's Elapsed
            // and a direct call overlap, only one of them closes and disposes the timer.
            System.Timers.Timer displayDialogTimer = System.Threading.Interlocked.Exchange(ref _displayDialogTimer, null);
            if (displayDialogTimer != null)
            {
                displayDialogTimer.Close();
                displayDialogTimer.Dispose();
            }
        }


        #endregion
    }
}
