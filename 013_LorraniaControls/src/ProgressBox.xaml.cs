/*
 * Shows a modal progress dialog on its own STA thread while the caller's own thread does the work.
 * Start creates a second ProgressBox on that thread and shows it, waits until the field
 * _progressBox points at it, then runs the work delegate with this instance as the handle.
 * UpdateProgress and UpdateStatus reach the dialog's controls only through that dialog's
 * Dispatcher with BeginInvoke, so the calls return at once and take effect later. End then fades
 * the dialog out, and it closes when the fade finishes. _progressBox is shared by both threads, so
 * the Update methods only work between the start and end of a Start call.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using System.Threading;

namespace Lorrania.Controls
{
    public partial class ProgressBox : LorraniaWindow
    {
        /// <summary>
        /// Holds the thread that owns the shown dialog. While it is non-null, Start does not create
        /// a new thread; End clears it.
        /// </summary>
        private Thread _displayDialogThread = null;
        /// <summary>
        /// The dialog instance that is actually on screen; it is separate from the instance whose
        /// Start is called. The dialog thread writes it and the calling thread reads it.
        /// </summary>
        private ProgressBox _progressBox = null;

        /// <summary>
        /// The window is 300 by 100 and centred in the work area; for example, with a work-area
        /// Right of 1920 and Bottom of 1040, Left is (1920-300)/2 = 810 and Top is (1040-100)/2 =
        /// 470.
        /// </summary>
        public ProgressBox()
        {
            this.Width = 300;
            this.Height = 100;

            Left = (SystemParameters.WorkArea.Right - Width) / 2;
            Top = (SystemParameters.WorkArea.Bottom - Height) / 2;

            InitializeComponent();
        }

        public bool Start(ProgressWorkDelegate progressWorkDelegate, double minimum, double maximum, double value, string status)
        {
            if (_displayDialogThread == null)
            {
                _progressBox = null;
                _displayDialogThread = new Thread(() =>
                {
                    // The dialog is created on the new thread, so its controls belong to that
                    // thread's Dispatcher and must be reached through it.
                    _progressBox = new ProgressBox();
                    _progressBox.ShowDialog();    // Will exit only after calling Close()
                });

                // WPF windows need a single-threaded apartment, and the apartment must be set
                // before Start is called on the thread.
                _displayDialogThread.SetApartmentState(ApartmentState.STA);
                _displayDialogThread.Start();
            }

            // Wait until progressBox gets initialized...
            while (_progressBox == null) { }
            // Runs only after the loop above has seen a non-null _progressBox, because Initialize
            // dereferences it.
            Initialize(minimum, maximum, value, status);

            // The delegate runs on the caller's thread and gets this instance, so it can call
            // UpdateProgress and UpdateStatus; its bool becomes the return value of Start.
            bool completed;
            try
            {
                completed = progressWorkDelegate(this);
            }
            finally
            {
                End();
            }
            return completed;
        }

        private void Initialize(double minimum, double maximum, double value, string status)
        {
            _progressBox.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(delegate
            {
                _progressBox.processingProgressBar.SetValue(LorraniaProgressBar.MinimumProperty, minimum);
                _progressBox.processingProgressBar.SetValue(LorraniaProgressBar.MaximumProperty, maximum);
                _progressBox.processingProgressBar.SetValue(LorraniaProgressBar.ValueProperty, value);
                _progressBox.processingLabel.SetValue(LorraniaLabel.ContentProperty, status);
            }));
        }

        public void UpdateProgress(double value)
        {
            _progressBox.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(delegate
            {
                _progressBox.processingProgressBar.SetValue(LorraniaProgressBar.ValueProperty, value);
            }));
        }

        public void UpdateStatus(string status)
        {
            _progressBox.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(delegate
            {
                _progressBox.processingLabel.SetValue(LorraniaLabel.ContentProperty, status);
            }));
        }

        private void End()
        {
            if (_displayDialogThread != null)
            {
                if (_progressBox != null)
                {
                    ProgressBox progressBox = _progressBox;
                    // Send is the highest dispatcher priority, so the fade starts ahead of any
                    // progress or status updates still queued.
                    progressBox.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Send, new Action(delegate
                    {
                        Storyboard storyboard = (Storyboard)progressBox.FindResource("FadeAway");
                        // The dialog closes only when the half-second fade completes. Close is
                        // queued rather than called inside the handler, on the dialog that was
                        // shown by this run.
                        storyboard.Completed += delegate(object s, EventArgs e)
                        {
                            progressBox.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(progressBox.Close));
                        };

                        progressBox.BeginStoryboard(storyboard);
                    }));
                }
                // This is cleared at once, not when the fade ends, so a later Start creates a
                // fresh thread even while the old dialog is still fading.
                _displayDialogThread = null;
            }
        }
    }
}
