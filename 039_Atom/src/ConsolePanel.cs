/*
 * Implements a console-style text panel drawn directly in OnRender: output arrives through Write
 * and WriteLine, and the user types a command at the end of the last line. The last line holds any
 * prompt text followed by mEnteredText, the part the user typed, with mnCaretPos as an index into
 * that whole line; the key and text handlers edit both strings in step. Pressing Return moves to a
 * new line, stores the command in a capped history that Up and Down recall, and raises the
 * bubbling LineInput routed event with the text. A timer blinks the caret only while the panel is
 * visible and has keyboard focus, and font or size changes reset the cached cell metrics, which
 * OnRender turns into a column count for wrapping.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;

namespace Atom
{
    public delegate void LineInputEventHandler(object source, LineInputEventArgs e);

    /// <summary>
    /// Routed event data for LineInput, bound to LineInputEvent in its constructor; Text is the
    /// command as typed, without any prompt text before it.
    /// </summary>
    public class LineInputEventArgs : RoutedEventArgs
    {
        public LineInputEventArgs(string text, object source)
            : base(ConsolePanel.LineInputEvent, source) { Text = text; }
        public string Text { get; set; }
    }

    public class ConsolePanel : UserControl
    {
        /// <summary>
        /// Timer ticks (0.1 s each) per blink phase: the caret shows while mnCaretVisible is below
        /// 6 and hides from 6 until 12, so each phase lasts about 0.6 s.
        /// </summary>
        private const int CARET_TICK = 6;
        /// <summary>
        /// Always the tail of LastLine, so the editable region starts at LastLine.Length -
        /// mEnteredText.Length.
        /// </summary>
        private string mEnteredText = "";
        private List<string> mTextHistory = new List<string>();
        /// <summary>
        /// Index of the history entry last recalled or used; seeding the history in the constructor
        /// keeps index 0 valid from the start.
        /// </summary>
        private int mnHistoryIndex = 0;
        private int mnCaretVisible;
        /// <summary>
        /// Caret index within LastLine, not within mEnteredText; the key handlers keep it inside
        /// the editable tail.
        /// </summary>
        private int mnCaretPos;
        private DispatcherTimer mTimer = new DispatcherTimer() { Interval = TimeSpan.FromSeconds(0.1) };
        private double mxCell, myCell;
        /// <summary>
        /// Zero means stale; OnRender re-derives both from the cell size on its next draw.
        /// </summary>
        private int mcColumns, mcRows;
        private Typeface mTypeface;
        /// <summary>
        /// Oldest line first, with the brush for each line at the same index in mLineColors; both
        /// lists change together and never become empty, since LastLine reads the final element.
        /// </summary>
        private List<string> mLines = new List<string>();
        private List<Brush> mLineColors = new List<Brush>();

        public ConsolePanel()
        {
            // Clear creates the initial empty last line that LastLine and the key handlers rely
            // on.
            Clear();
            // Makes mTextHistory[mnHistoryIndex] readable before any command is entered; the first
            // Up recalls this entry.
            mTextHistory.Add("help");

            this.Margin = new Thickness(4);
            this.FontFamily = new FontFamily("Consolas");
            this.FontSize = 14;

            // Focusable and a tab stop so keys reach OnKeyDown and OnTextInput; the default focus
            // rectangle is removed.
            this.Focusable = this.IsTabStop = true;
            this.FocusVisualStyle = null;

            mTimer.Tick += new EventHandler(EditorHeartbeat);

            this.IsVisibleChanged += delegate (object a, DependencyPropertyChangedEventArgs b) { UpdateCaretTimer(); };
            this.GotKeyboardFocus += delegate (object a, KeyboardFocusChangedEventArgs b) { UpdateCaretTimer(); };
            this.LostKeyboardFocus += delegate (object a, KeyboardFocusChangedEventArgs b) { UpdateCaretTimer(); };
            this.SizeChanged += delegate (object a, SizeChangedEventArgs b) { RecomputeCellSize(); };
            this.MouseDown += delegate (object a, MouseButtonEventArgs b) { Focus(); };

            RecomputeCellSize();
            UpdateCaretTimer();
        }

        public void Clear()
        {
            mLines.Clear();
            mLineColors.Clear();
            // Leaves one empty black line so LastLine always has a line to read and write.
            mLines.Add("");
            mLineColors.Add(Brushes.Black);
            InvalidateVisual();
        }

        private void EditorHeartbeat(object sender, EventArgs e)
        {
            // Redraws only at phase edges: at 6 OnRender keeps the value and omits the caret; at
            // 12 or more OnRender resets it to 0 and the caret shows again.
            mnCaretVisible++;
            if (mnCaretVisible == CARET_TICK || mnCaretVisible >= 2 * CARET_TICK)
                InvalidateVisual();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            switch (e.Key)
            {
                case Key.Back:
                    {
                        // Converts the caret from a LastLine index to an mEnteredText index.
                        // Example: LastLine "> abc", mEnteredText "abc", caret 5 gives 5 + 3 - 5 =
                        // 3, so the c before it is removed; at the start of the typed text nPos is
                        // 0 and nothing happens.
                        int nPos = mnCaretPos + mEnteredText.Length - LastLine.Length;
                        if (nPos > 0)
                        {
                            mEnteredText = mEnteredText.Substring(0, nPos - 1) + mEnteredText.Substring(nPos);
                            LastLine = LastLine.Substring(0, mnCaretPos - 1) + LastLine.Substring(mnCaretPos);
                            mnCaretPos--;
                        }
                    }
                    break;
                case Key.End:
                    mnCaretPos = LastLine.Length;
                    break;
                case Key.Home:
                    // Home goes to the start of the typed text, not of the line, so prompt text
                    // cannot be edited.
                    mnCaretPos = LastLine.Length - mEnteredText.Length;
                    break;
                case Key.Up:
                    // History is recalled only when nothing is typed or the text still equals the
                    // current entry; otherwise Up moves the caret one wrapped row back if that
                    // stays within the typed text.
                    if (mEnteredText.Length == 0 || mEnteredText == mTextHistory[mnHistoryIndex])
                    {
                        // When the current entry is already shown, step to the older one; at index
                        // 0 the same entry is shown again.
                        if (mEnteredText == mTextHistory[mnHistoryIndex] && mnHistoryIndex > 0)
                            mnHistoryIndex--;
                        // Strips the typed text off the line, keeping the prompt, before appending
                        // the recalled entry.
                        LastLine = LastLine.Substring(0, LastLine.Length - mEnteredText.Length);
                        mEnteredText = mTextHistory[mnHistoryIndex];
                        LastLine += mTextHistory[mnHistoryIndex];
                        mnCaretPos = LastLine.Length;
                    }
                    else if (mnCaretPos - mcColumns >= LastLine.Length - mEnteredText.Length)
                        mnCaretPos -= mcColumns;
                    break;
                case Key.Down:
                    // Mirrors Up: steps to newer entries, stopping at the last one, or moves the
                    // caret one wrapped row forward while it stays within the line.
                    if (mEnteredText.Length == 0 || mEnteredText == mTextHistory[mnHistoryIndex])
                    {
                        if (mEnteredText == mTextHistory[mnHistoryIndex] && mnHistoryIndex < mTextHistory.Count - 1)
                            mnHistoryIndex++;
                        LastLine = LastLine.Substring(0, LastLine.Length - mEnteredText.Length);
                        mEnteredText = mTextHistory[mnHistoryIndex];
                        LastLine += mTextHistory[mnHistoryIndex];
                        mnCaretPos = LastLine.Length;
                    }
                    else if (mnCaretPos + mcColumns <= LastLine.Length)
                        mnCaretPos += mcColumns;
                    break;
                case Key.Left:
                    if (mnCaretPos > LastLine.Length - mEnteredText.Length) mnCaretPos--;
                    break;
                case Key.Right:
                    if (mnCaretPos < LastLine.Length) mnCaretPos++;
                    break;

                case Key.Return:
                    // Commits the line and starts an empty one before the event is raised, so
                    // output written by LineInput handlers appears below the command.
                    WriteLine("");

                    // A command equal to the current entry, such as an unchanged recalled one, is
                    // not stored again; the index just advances.
                    bool bRepeat = (mEnteredText == mTextHistory[mnHistoryIndex]);
                    if (bRepeat)
                    {
                        if (mnHistoryIndex < mTextHistory.Count - 1)
                            mnHistoryIndex++;
                    }
                    else
                    {
                        mTextHistory.Add(mEnteredText);
                        mnHistoryIndex = mTextHistory.Count - 1;
                    }
                    // Keeps at most 100 entries, dropping the oldest and shifting the index so it
                    // still points at the same entry.
                    while (mTextHistory.Count > 100)
                    {
                        mTextHistory.RemoveAt(0);
                        mnHistoryIndex--;
                    }
                    // mEnteredText still holds the command here and is reset only afterwards.
                    RaiseEvent(new LineInputEventArgs(mEnteredText, this));
                    mEnteredText = "";
                    break;
                default:
                    // Other keys return without redrawing or marking the event handled, so they
                    // keep routing.
                    return;
            }
            InvalidateVisual();
            e.Handled = true;
        }

        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            if (e.Property == Control.FontFamilyProperty ||
                e.Property == Control.FontSizeProperty ||
                e.Property == Control.FontWeightProperty)
                RecomputeCellSize();
            // A new Foreground recolours only the current last line; earlier lines keep the brush
            // stored when they were written.
            if (e.Property == Control.ForegroundProperty)
                mLineColors[mLineColors.Count - 1] = this.Foreground;
        }

        protected override void OnRender(DrawingContext dc)
        {
            // Any redraw restarts the visible phase unless the counter sits exactly at 6, so
            // typing keeps the caret shown; unfocused, the counter stays at 6 and no caret is
            // drawn.
            if (mnCaretVisible != CARET_TICK)
                mnCaretVisible = 0;
            dc.DrawRectangle(Brushes.LightGray, null, new Rect(0, 0, ActualWidth, ActualHeight));
            dc.PushClip(new RectangleGeometry(new Rect(new Point(0, 0), this.RenderSize)));

            // Derives the grid after RecomputeCellSize zeroed it: at least one column, and one
            // extra row so a partly visible top row is still drawn.
            if (mcColumns == 0)
            {
                mcColumns = Math.Max((int)(ActualWidth / mxCell), 1);
                mcRows = Math.Max((int)(ActualHeight / myCell), 1) + 1;
            }

            // Drawing runs bottom-up: the newest line on the bottom row, and each line's wrapped
            // pieces drawn last piece first.
            double y = ActualHeight - myCell;
            double fontSize = this.FontSize;
            for (int i = mLines.Count - 1; i >= 0; i--)
            {
                string Line = mLines[i];
                Brush foreground = mLineColors[i];
                // Wrapped row count; an empty line still takes 1. Example: 25 characters and 10
                // columns give 1 + 24 / 10 = 3 rows, holding 0-9, 10-19 and 20-24.
                int nWraps = 1 + (Line.Length - 1) / mcColumns;
                for (int j = nWraps - 1; j >= 0; j--)
                {
                    string LineWrap = (j == nWraps - 1) ? Line.Substring(j * mcColumns) :
                        Line.Substring(j * mcColumns, mcColumns);
                    dc.DrawText(new FormattedText(LineWrap,
                        CultureInfo.CurrentCulture, FlowDirection.LeftToRight,
                        mTypeface, fontSize, foreground), new Point(0, y));
                    y -= myCell;
                }
                if (y < -myCell)
                    break;
                // Draw the caret
                if (mnCaretVisible < CARET_TICK && i == mLines.Count - 1)
                {
                    // Find the intersection of the caret position with the text
                    int col = Math.Min(mnCaretPos / mcColumns, nWraps - 1);
                    // col is the wrapped row holding the caret and row its column within that row.
                    // Example: caret 30 on a 30-character line with 10 columns (3 rows) gives col
                    // = min(3, 2) = 2 and row 10, so the caret sits just after the last character
                    // rather than on a row below.
                    int row = mnCaretPos - col * mcColumns;
                    // Find the screen positions
                    double yCaret = ActualHeight - myCell * (nWraps - col);
                    double xCaret = row * mxCell;
                    // The last line fills the bottom nWraps rows, so row col lies nWraps - col
                    // cell heights above the bottom edge; the bar is 3 pixels wide around the
                    // cell's left edge.
                    dc.DrawRectangle(Brushes.Gray, null, new Rect(xCaret - 1, yCaret + 2, 3, myCell - 3));
                }
            }
            dc.Pop();
        }

        protected override void OnTextInput(TextCompositionEventArgs e)
        {
            // Accepts only single characters from space through code 127; control characters and
            // multi-character compositions are ignored.
            if (e.Text.Length == 1 && e.Text[0] >= 32 && e.Text[0] <= 127)
            {
                if (mnCaretPos == LastLine.Length)
                {
                    LastLine += e.Text;
                    mEnteredText += e.Text;
                }
                else
                {
                    // Same LastLine-to-mEnteredText index conversion as Backspace, inserting the
                    // character at the caret in both strings.
                    int nPos = mnCaretPos + mEnteredText.Length - LastLine.Length;
                    mEnteredText = mEnteredText.Substring(0, nPos) + e.Text + mEnteredText.Substring(nPos);
                    LastLine = LastLine.Substring(0, mnCaretPos) + e.Text + LastLine.Substring(mnCaretPos);
                }
                mnCaretPos++;
            }
        }

        public event LineInputEventHandler LineInput
        {
            add { this.AddHandler(LineInputEvent, value); }
            remove { this.RemoveHandler(LineInputEvent, value); }
        }
        /// <summary>
        /// Bubbling, so ancestor elements can also handle LineInput.
        /// </summary>
        internal static readonly RoutedEvent LineInputEvent = EventManager.RegisterRoutedEvent(
            "LineInput", RoutingStrategy.Bubble, typeof(LineInputEventHandler), typeof(ConsolePanel));

        /// <summary>
        /// The setter replaces the final line and requests a redraw.
        /// </summary>
        private string LastLine { get { return mLines[mLines.Count - 1]; } set { mLines[mLines.Count - 1] = value; InvalidateVisual(); } }

        /// <summary>
        /// Measures one A in the current font to get the cell size, and zeroes the column and row
        /// counts so OnRender re-derives them.
        /// </summary>
        private void RecomputeCellSize()
        {
            mTypeface = new Typeface(FontFamily, FontStyle, FontWeight, FontStretch);
            var fmt = new FormattedText("A", CultureInfo.CurrentCulture,
                FlowDirection.LeftToRight, mTypeface, FontSize, Brushes.Black);
            mxCell = fmt.Width;
            myCell = fmt.Height;
            mcColumns = mcRows = 0;
            InvalidateVisual();
        }

        private void UpdateCaretTimer()
        {
            // Blinks only while visible and focused; otherwise stops the timer and parks the
            // counter at 6, which OnRender treats as caret hidden.
            if (this.IsVisible && this.IsKeyboardFocused)
            {
                mTimer.IsEnabled = true;
                mnCaretVisible = 0;
            }
            else
            {
                mTimer.IsEnabled = false;
                mnCaretVisible = CARET_TICK;
            }
            InvalidateVisual();
        }

        public void Write(string fmt, params object[] args)
        {
            // Appends after any typed text and moves the caret to the end; fmt goes through
            // string.Format, so braces in it are format items.
            LastLine += string.Format(fmt, args);
            mnCaretPos = LastLine.Length;
            this.InvalidateVisual();
        }

        public void WriteLine(string fmt, params object[] args)
        {
            string Line = string.Format(fmt, args);
            LastLine += Line;
            // Add a new line
            mLines.Add(null);
            // The null placeholder becomes the new last line and is replaced by the empty string
            // assigned below; it takes the current Foreground.
            mLineColors.Add(this.Foreground);
            // Keeps at least 100 lines, or more if more rows fit on screen, removing the oldest
            // line and its brush together.
            while (mLines.Count > Math.Max(100, mcRows))
            {
                mLines.RemoveAt(0);
                mLineColors.RemoveAt(0);
            }
            LastLine = "";
            // The caret returns to column 0; mEnteredText is left unchanged here and Return clears
            // it afterwards.
            mnCaretPos = 0;
        }
    }
}
