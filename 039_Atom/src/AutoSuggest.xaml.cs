/*
 * Attaches a popup list of suggestions to whichever TextBox is set as Target. When Target changes,
 * the key and focus handlers move from the old box to the new one, and the popup mContainer is
 * placed and sized on it. Each released key that changes text copies the box text into
 * mstrTypedText and calls Suggest, which asks the SearchMethod callback for up to MaxResults items
 * and opens the popup when any come back. Arrow keys move the list selection, and each move writes
 * the chosen item, or the typed text when nothing is selected, back into the box. Closing the
 * popup with a selection commits that item, refocuses the box and raises SuggestionClose.
 */
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Atom
{
    public partial class AutoSuggest : UserControl
    {
        /// <summary>
        /// Every change of Target goes through OnTargetChanged, so the handlers always follow the
        /// current box.
        /// </summary>
        public static readonly DependencyProperty TargetProperty =
            DependencyProperty.Register("Target", typeof(TextBox), typeof(AutoSuggest),
                new PropertyMetadata(OnTargetChanged));
        /// <summary>
        /// Bubbles up from this control. It is raised only from the popup's Closed handler, and
        /// only when an item was selected.
        /// </summary>
        public static readonly RoutedEvent SuggestionCloseEvent = EventManager.RegisterRoutedEvent(
            "SuggestionClose", RoutingStrategy.Bubble, typeof(RoutedEventArgs), typeof(AutoSuggest));
        /* Data */
        private int mMinTypedCharacters;
        private int mMaxResults;
        private AutoSuggestCallback mSearchMethod;
        /// <summary>
        /// Holds what the user actually typed, kept apart from Target.Text because selection
        /// changes overwrite the box; it is written back when the selection is cleared.
        /// </summary>
        public string mstrTypedText = "";
        /// <summary>
        /// When true, an Enter pressed while the popup is open is marked handled, so later handlers
        /// that skip handled events never see it.
        /// </summary>
        private bool mEatEnterEvent;
        /* UI */
        private bool miSkipNextFocus = false;

        public AutoSuggest()
        {
            InitializeComponent();
            // Mirrors the list selection into the box while the user arrows through it. A null
            // selection (index -1) restores the typed text, and the caret is moved to the end
            // either way.
            mSuggestionBox.SelectionChanged += (s, e) =>
            {
                if (Target == null) return;
                if (mSuggestionBox.SelectedItem == null)
                    Target.Text = mstrTypedText;
                else
                    Target.Text = mSuggestionBox.SelectedItem.ToString();
                Target.CaretIndex = Target.Text.Length;
            };
            // Commits the selected item once the popup closes. The skip flag must be set before
            // Keyboard.Focus, because the focus change runs OnGetFocus at once.
            mContainer.Closed += (s, e) =>
            {
                if (mSuggestionBox.SelectedItem == null) return;
                if (Target == null) return;
                string strText = mSuggestionBox.SelectedItem.ToString();
                Target.Text = strText;
                miSkipNextFocus = true;
                Keyboard.Focus(Target);
                RaiseEvent(new RoutedEventArgs(SuggestionCloseEvent, this));
            };
            // Defaults: suggestions start after one typed character and are capped at 100 results.
            MinTypedCharacters = 1;
            MaxResults = 100;
            mSuggestionBox.MouseUp += OnMouseClick;
            // Makes this control the binding source for its own markup.
            DataContext = this;
        }

        public int MinTypedCharacters
        {
            get => mMinTypedCharacters;
            set => mMinTypedCharacters = value;
        }
        public int MaxResults
        {
            get => mMaxResults;
            set => mMaxResults = value;
        }
        public AutoSuggestCallback SearchMethod
        {
            get => mSearchMethod;
            set => mSearchMethod = value;
        }
        public bool EatEnterEvent
        {
            get => mEatEnterEvent;
            set => mEatEnterEvent = value;
        }
        public TextBox Target
        {
            get { return (TextBox)GetValue(TargetProperty); }
            set { SetValue(TargetProperty, value); }
        }
        public event RoutedEventHandler SuggestionClose
        {
            add { AddHandler(SuggestionCloseEvent, value); }
            remove { RemoveHandler(SuggestionCloseEvent, value); }
        }

        /// <summary>
        /// WPF calls this on each Target change. The five handlers are unhooked from the old box
        /// before the same five are hooked onto the new one, so one control never reacts to two
        /// boxes. A value that is not a TextBox ends the method at that point. The popup width is
        /// the box width minus its left and right borders; for example, 200 wide with 1-pixel
        /// borders gives 198.
        /// </summary>
        private static void OnTargetChanged(DependencyObject target, DependencyPropertyChangedEventArgs e)
        {
            var autoSuggest = target as AutoSuggest;

            if (e.OldValue != null)
            {
                if (!(e.OldValue is TextBox oldValue)) return;
                oldValue.LostFocus -= autoSuggest.OnLostFocus;
                oldValue.GotFocus -= autoSuggest.OnGetFocus;
                oldValue.KeyUp -= autoSuggest.OnTargetKeyUp;
                oldValue.PreviewKeyUp -= autoSuggest.OnTargetPreviewKeyUp;
                oldValue.PreviewKeyDown -= autoSuggest.OnTargetPreviewKeyDown;
            }
            if (e.NewValue != null)
            {
                if (!(e.NewValue is TextBox newValue)) return;
                autoSuggest.mContainer.PlacementTarget = newValue;
                autoSuggest.mContainer.Width = newValue.Width - (newValue.BorderThickness.Right + newValue.BorderThickness.Left);
                autoSuggest.mContainer.DataContext = newValue;
                newValue.LostFocus += autoSuggest.OnLostFocus;
                newValue.GotFocus += autoSuggest.OnGetFocus;
                newValue.KeyUp += autoSuggest.OnTargetKeyUp;
                newValue.PreviewKeyUp += autoSuggest.OnTargetPreviewKeyUp;
                newValue.PreviewKeyDown += autoSuggest.OnTargetPreviewKeyDown;
            }
        }

        /// <summary>
        /// Backspace and Delete always count. Any other key counts only when KeyConverter names it
        /// with a single character: Key.A gives "A" and counts, while Key.Left gives "Left" and is
        /// ignored.
        /// </summary>
        private bool IsTextChangingKey(Key key)
        {
            if (key == Key.Back ||
                key == Key.Delete)
                return true;
            else
            {
                KeyConverter converter = new KeyConverter();
                string keyString = (string)converter.ConvertTo(key, typeof(string));
                return keyString.Length == 1;
            }
        }

        private void OnLostFocus(object sender, RoutedEventArgs args)
        {
            mContainer.IsOpen = false;
        }
        private void OnGetFocus(object sender, RoutedEventArgs args)
        {
            if (miSkipNextFocus)
                miSkipNextFocus = false;
            else
                Suggest();
        }
        /// <summary>
        /// A click in the list only closes the popup; the Closed handler then commits whatever item
        /// the click selected.
        /// </summary>
        private void OnMouseClick(object sender, MouseEventArgs e)
        {
            mContainer.IsOpen = false;
            e.Handled = true;
        }
        /// <summary>
        /// Runs in the preview phase, so these keys are taken before the TextBox acts on them. Tab
        /// with a selection commits it, and marking it handled keeps focus from moving. Escape
        /// clears the selection, which makes SelectionChanged restore the typed text. Return closes
        /// the popup and lets the Closed handler commit any selection.
        /// </summary>
        private void OnTargetPreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (mContainer.IsOpen)
            {
                if (e.Key == Key.Tab &&
                    mSuggestionBox.SelectedItem != null)
                {
                    mContainer.IsOpen = false;
                    Target.Text = mSuggestionBox.SelectedItem.ToString();
                    e.Handled = true;
                }
                if (e.Key == Key.Escape)
                {
                    mContainer.IsOpen = false;
                    mSuggestionBox.SelectedItem = null;
                    e.Handled = true;
                }
                if (e.Key == Key.Return)
                {
                    mContainer.IsOpen = false;
                    e.Handled = EatEnterEvent;
                }
            }
        }
        /// <summary>
        /// Because this runs on key up, Target.Text already includes the keystroke when it is
        /// copied.
        /// </summary>
        private void OnTargetPreviewKeyUp(object sender, KeyEventArgs e)
        {
            if (IsTextChangingKey(e.Key))
            {
                // The actually-displayed text may differ from what the user typed
                // (can happen if last Suggest changes the textbox contents)
                // Hence maintain a copy.
                mstrTypedText = Target.Text;
                Suggest();
            }
        }
        /// <summary>
        /// Up and Down cycle through -1 (no selection, typed text shown) and every item index. With
        /// 3 items, Down from 2 goes to -1. Up from -1 goes to -2, which wraps to 2.
        /// </summary>
        private void OnTargetKeyUp(object sender, KeyEventArgs e)
        {
            int index = mSuggestionBox.SelectedIndex;
            if (e.Key == Key.Up)
            {
                index--;
                if (index < -1)
                {
                    index = mSuggestionBox.Items.Count - 1;
                }
                mSuggestionBox.SelectedIndex = index;
                e.Handled = true;
            }
            if (e.Key == Key.Down)
            {
                index++;
                if (index > mSuggestionBox.Items.Count - 1)
                {
                    index = -1;
                }
                mSuggestionBox.SelectedIndex = index;
                e.Handled = true;
            }
        }
        /// <summary>
        /// With no callback it logs and closes the popup. With no Target it does nothing. Text
        /// shorter than MinTypedCharacters closes the popup and empties the list. Otherwise it
        /// replaces the list with the callback's results and opens the popup only when at least one
        /// item came back.
        /// </summary>
        private void Suggest()
        {
            if (SearchMethod == null)
            {
                Debug.WriteLine("AutoSuggest: Invalid search method. Provide a search callback.");
                mContainer.IsOpen = false;
            }
            else if (Target == null)
                return ;
            else if (Target.Text.Length < MinTypedCharacters)
            {
                mContainer.IsOpen = false;
                mSuggestionBox.ItemsSource = null;
            }
            else
            {
                mSuggestionBox.ItemsSource = SearchMethod(Target.Text, MaxResults);
                if (mSuggestionBox.Items.Count > 0)
                {
                    mContainer.IsOpen = true;
                }
            }
        }
    }
}
