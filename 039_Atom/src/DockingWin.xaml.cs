/*
 * Runs one edge panel of a DockingPane. Its toggle button pins the panel open; while the panel is
 * unpinned, hovering over the button pops it up and moving away hides it. Two flags hold the
 * state: IsShowing with IsFloating is a hover pop-up, and IsShowing without IsFloating is pinned.
 * Mouse moves anywhere on the pane drive two 0.2 second timers that change these flags, and every
 * change goes to mPane.UpdateThisWin, which does the layout.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;

namespace Atom
{
    /// <summary>
    /// Interaction logic for DockingWin.xaml
    /// </summary>
    internal partial class DockingWin : ContentControl
    {
        public DockingWin(DockingPane pane, int nSide, string strTitle, string strButtonTitle, object content)
        {
            InitializeComponent();
            mPane = pane;
            // Each tick handler stops its own timer first and OnMouseMove restarts it, so a tick
            // arrives once, 0.2 seconds after the last mouse move that started it.
            mShowTimer = new System.Windows.Threading.DispatcherTimer();
            mShowTimer.Interval = TimeSpan.FromSeconds(0.2);
            mShowTimer.Tick += new EventHandler(ShowTimerTick);
            mCloseTimer = new System.Windows.Threading.DispatcherTimer();
            mCloseTimer.Interval = TimeSpan.FromSeconds(0.2);
            mCloseTimer.Tick += new EventHandler(CloseTimerTick);

            mToggleBtn = new ToggleButton();
            mToggleBtn.Tag = this;
            mToggleBtn.Content = strButtonTitle;

            mToggleBtn.Style = 
                this.Resources[nSide==0 || nSide==3 ? "BottomLeftStyle" : "TopRightStyle"] as Style;

            // Pinning stops any pending pop-up, so a later show tick cannot turn the pinned panel
            // back into a floating one.
            mToggleBtn.Checked += (a, b) =>
            {
                mShowTimer.Stop();
                IsShowing = true;
                IsFloating = false;
                mPane.UpdateThisWin(this);
                mToggleBtn.Style = this.Resources[nSide == 0 || nSide == 3 ? "TopRightStyle" : "BottomLeftStyle"] as Style;
            };

            // Unpinning leaves IsShowing as it is, so the panel stays up as a floating pop-up
            // until a mouse move outside the button, panel and splitter starts the close timer.
            mToggleBtn.Unchecked += (a, b) =>   // when the button is clicked, the mouse may not be over the TOC
            {
                IsFloating = true;
                mPane.UpdateThisWin(this);
                mToggleBtn.Style = this.Resources[nSide == 0 || nSide == 3 ? "BottomLeftStyle" : "TopRightStyle"] as Style;
            };

            // Side is assigned only after mPane and mToggleBtn are set, because its setter rotates
            // the button and calls mPane.UpdateSides.
            Side = nSide;
            Content = content;
            if (strTitle != null)
                mTitleText.Text = strTitle;
            else mTitleBorder.Visibility = Visibility.Collapsed;

            mPane.MouseMove += new System.Windows.Input.MouseEventHandler(OnMouseMove);
        }

        public object Content
        {
            get => mContent;
            set
            {
                // Only one content element is docked at a time. Null just clears it, and a value
                // that is not a UIElement is shown as a TextBlock of its ToString text, so 42
                // shows as "42".
                if (mContent != null)
                {
                    // remove the current content
                    mDock.Children.Remove(mContentElement);
                    mContent = null;
                    mContentElement = null;
                }

                mContent = value;

                if (mContent != null)
                {
                    // we have new content
                    if (mContent is UIElement element)
                        mContentElement = element;
                    else mContentElement = new TextBlock { Text = mContent.ToString() };
                    
                    mDock.Children.Add(mContentElement);
                }
            }
        }

        public int Side
        {
            get => mnSide;
            set
            {
                mnSide = value;
                // Even sides get the button turned 90 degrees with a 5 pixel gap below it, and odd
                // sides keep it upright with the gap to its right.
                if (mnSide % 2 == 0)
                {   // this is LHS or RHS panel
                    mToggleBtn.LayoutTransform = new RotateTransform(90);   // standing on end
                    mToggleBtn.Margin = new Thickness(0, 0, 0, 5);
                }
                else
                {
                    mToggleBtn.LayoutTransform = null; // This way around
                    mToggleBtn.Margin = new Thickness(0, 0, 5, 0);
                }

                mPane.UpdateSides(this);
            }
        }

        public ToggleButton Btn => mToggleBtn;

        public bool IsFloating { get => miFloating; set => miFloating = value; }
        public bool IsShowing
        {
            get => miVisible;
            set
            {
                miVisible = value;
                // In case the user has chosen to unshow this panel (e.g. by choosing a new colour from the color box) 
                // then they may still have the mouse hanging over the same place, so we definitely want to make it
                // no longer floating...
                if (!miVisible && miFloating)
                    miFloating = false;
            }
        }

        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            // The mouse counts as over the panel when it is over the button or this control, or,
            // only while showing, over the splitter that mPane returns for this side.
            bool iIsIt = mToggleBtn.IsMouseOver || this.IsMouseOver
                || (IsShowing && mPane.GetSplitter(mnSide).IsMouseOver);
            // Double lock here - Show and Close timers must depend on (1) the header being/not being pinned open, and (2) the
            // mouse not being over the list or the button...
            if (IsShowing && IsFloating)
            {  // list is displayed and not pinned open, shut after a while if the mouse is not over the button or list
                // Any move outside restarts the countdown and any move back inside stops it, so
                // the panel closes 0.2 seconds after the last move made outside.
                mCloseTimer.Stop();
                if (!iIsIt)
                    mCloseTimer.Start();
            }
            else if (!mPane.IsThisSideFixed(mnSide))
            {  // list is not displayed, and it's not fixed to the perimeter of TOC panel, so pop it up after a while
                mShowTimer.Stop();
                if (iIsIt)
                    mShowTimer.Start();
            }
        }

        private void CloseTimerTick(object sender, EventArgs e)
        {
            mCloseTimer.Stop();
            miVisible = false;
            miFloating = false;
            mPane.UpdateThisWin(this);
        }

        private void ShowTimerTick(object sender, EventArgs e)
        {
            mShowTimer.Stop();
            // The pop-up needs the mouse over the button itself when the tick fires; being over
            // only the panel or splitter starts the timer but is not enough here.
            if (mToggleBtn.IsMouseOver)
            {
                miVisible = miFloating = true;
                mPane.UpdateThisWin(this);
            }
        }

        private DockingPane mPane;
        private object mContent;
        private int mnSide;
        private bool miFloating;
        private bool miVisible;
        private ToggleButton mToggleBtn;
        private UIElement mContentElement;
        private System.Windows.Threading.DispatcherTimer mShowTimer;
        private System.Windows.Threading.DispatcherTimer mCloseTimer;
    }
}
