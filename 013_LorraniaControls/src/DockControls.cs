/*
 * Supplies a dock window that detaches itself from its group when closed, and a debug window built
 * on it that shows accumulated log text. LorraniaDockWindow removes itself from its parent group
 * on close and records that through IsClosed. LorraniaDebugWindow builds its text box and Clear
 * button the first time its template is applied, and its logging methods do nothing until then.
 * Log output is kept in a StringBuilder, and the whole buffer is copied into the text box on every
 * write.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Controls;
using DevComponents.WpfDock;
using System.Windows;
using CysaVio.Utilities;
using CysaVio;
using System.Windows.Threading;
using DevComponents.WpfEditors;

namespace Lorrania.Controls
{
    public class LorraniaDockWindow : DockWindow
    {
        private bool _isClosed = false;
        /// <summary>
        /// Becomes true only after OnClosed has finished, including the base close handling.
        /// </summary>
        public bool IsClosed
        {
            get
            {
                return _isClosed;
            }
        }
        #region " Members "
        protected LorraniaAccessControl accessControl;
        #endregion

        #region "Constructor"
        public LorraniaDockWindow()
        {
            InitializeAccessControl();
            this.CloseButtonVisibility = Visibility.Visible;
        }
        #endregion

        #region "Overrides Members"
        protected void InitializeAccessControl()
        {

        }
        protected override void OnClosed(RoutedEventArgs e)
        {
            // Marks the closed event as handled before the window detaches itself.
            e.Handled = true;

            System.GC.Collect();
            // A window that is not in a group has nothing to detach from, so the removal is
            // skipped.
            if (this.ParentGroup != null)
            {
                this.ParentGroup.Items.Remove(this);
            }
            base.OnClosed(e);
            this._isClosed = true;
        }
        #endregion
    }

    public class LorraniaDebugWindow : LorraniaDockWindow
    {
        LorraniaTextBox _textBox;
        LorraniaButton _clearButton;
        StringBuilder _debugText;
        public bool EnableLogging = true;
        public LorraniaDebugWindow(string windowTitle)
        {
            this.Header = windowTitle;
        }

        protected override void OnClosed(RoutedEventArgs e)
        {
            // Clears the shared debug window reference before the base close runs.
            LorraniaDebug.DebugWindow = null;
            base.OnClosed(e);
        }

        public override void OnApplyTemplate()
        {
            // Also works as a build-once guard: the panel is created only on the first template
            // application, so a later template application does not add a second text box.
            if (_textBox == null)
            {
                //make special dockpanel that contain textbox as mainpanel and buttons as dockpanel in bottom
                LorraniaDockPanel _containerPanel = new LorraniaDockPanel();
                _containerPanel.LastChildFill = true;
                _containerPanel.HorizontalAlignment = HorizontalAlignment.Stretch;
                _containerPanel.VerticalAlignment = VerticalAlignment.Stretch;

                _clearButton = new LorraniaButton();
                _clearButton.Content = "Clear";
                _clearButton.Click += new RoutedEventHandler(_clearButton_Click);
                _containerPanel.Children.Add(_clearButton);
                // Docks the button at the bottom; with LastChildFill set, the text box added after
                // it takes the remaining space.
                DockPanel.SetDock(_clearButton, Dock.Bottom);

                _debugText = new StringBuilder();
                _textBox = new LorraniaTextBox();

                _textBox.HorizontalAlignment = HorizontalAlignment.Stretch;
                _textBox.VerticalAlignment = VerticalAlignment.Stretch;
                _textBox.VerticalScrollBarVisibility = ScrollBarVisibility.Visible;
                _textBox.HorizontalScrollBarVisibility = ScrollBarVisibility.Auto;
                _textBox.AcceptsReturn = true;

                _containerPanel.Children.Add(_textBox);

                this.AddChild(_containerPanel);
            }

            base.OnApplyTemplate();
        }

        void _clearButton_Click(object sender, RoutedEventArgs e)
        {
            // Replaces the buffer as well as the visible text, so the next log write does not
            // bring back cleared lines.
            this._debugText = new StringBuilder();
            this._textBox.Text = string.Empty;
        }

        public void StartWatch(int idx, string title)
        {
            // Before the template is applied there is no text box, so watch calls are ignored.
            if (_textBox == null || !this.EnableLogging)
                return;

            DebugUtil.StartWatch(idx, title);
        }
        public void StopWatch(int idx, string title)
        {
            if (_textBox == null || !this.EnableLogging)
                return;

            // Appends whatever text DebugUtil returns for this watch, then refreshes the box with
            // the full buffer.
            this._debugText.Append(DebugUtil.StopWatch(idx, title));

            this._textBox.Text = this._debugText.ToString();
            this._textBox.ScrollToEnd();
        }
        public void Logger(string logString)
        {
            // A null string is ignored; each accepted string is appended with no separator, so
            // callers supply their own line breaks.
            if (logString == null || _textBox == null || !this.EnableLogging)
                return;

            this._debugText.Append(logString);

            this._textBox.Text = this._debugText.ToString();
            this._textBox.ScrollToEnd();
        }
    }
}
