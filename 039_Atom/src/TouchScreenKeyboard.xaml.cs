/*
 * An on-screen keyboard dialog that edits a text prompt through button clicks. It keeps its own
 * cursor index, reads the text box's caret before each edit, and puts the caret back with focus
 * afterwards through ShowCaret, since each edit replaces Text. The shift and caps toggles change
 * the case of the letter keys, and shift also swaps each symbol key's label with its Tag. Every
 * change to the prompt is mirrored into the password box, and Enter closes with DialogResult true.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Linq;
using System.Windows.Media;
using System;
using System.Text;
//============================================================
namespace Atom
{
public partial class TouchScreenKeyboard : Window
{
    private bool miShift;      //shift/caps are modifier bits
    private bool miCaps;
    private int mnCursor;       // current cursor position in text

    public TouchScreenKeyboard(string str, string title)
    {
        InitializeComponent();
        TitleTxt.Text = title;
        miCaps = miShift = false;
        mTxtPrompt.Text = str;
        // The cursor starts after the initial text.
        mnCursor = mTxtPrompt.Text.Length;
        ShowCaret();
    }

    private void TxtPrompt_TextChanged(object o, TextChangedEventArgs e)
    {
        // Keeps the password box holding the same text as the prompt after every change.
        mTxtPassword.Password = mTxtPrompt.Text;
    }

    public string Result
    {
        get
        {
            return mTxtPrompt.Text;
        }
        set
        {
            mTxtPrompt.Text = value;
        }
    }

    private void UpdateText(object sender, RoutedEventArgs e)
    {
        // The key's label is the text inserted, and the cursor moves on by one, which matches
        // single-character labels; e.g. text "ab" with caret 1 and key "x" gives "axb" with the
        // cursor at 2.
        string str = (sender as Button).Content.ToString();
        mnCursor = mTxtPrompt.CaretIndex;
        StringBuilder sb = new StringBuilder (mTxtPrompt.Text);
        sb.Insert (mnCursor, str);
        mTxtPrompt.Text = sb.ToString();
        mnCursor++;
        ShowCaret ();
    }

    private void Arrow_Clicked(object sender, RoutedEventArgs e)
    {
        mnCursor = mTxtPrompt.CaretIndex;
        // Left at position 0 or right at the end leaves the cursor where it is but still gives
        // focus back to the box.
        if ((sender as Button).Name.Equals ("mBtnLeftArrow"))
        {
            if (mnCursor <= 0)
            {
                ShowCaret ();
                return;
            }
            mnCursor--;
        }
        else
        {
            if (mnCursor == mTxtPrompt.Text.Length)
            {
                ShowCaret ();
                return;
            }
            mnCursor++;
        }
        ShowCaret ();
    }

    private void Cancel_Clicked(object sender, RoutedEventArgs e)
    {
        Close();
    }

    private void DelOrBackSpace_Clicked(object sender, RoutedEventArgs e)
    {
        mnCursor = mTxtPrompt.CaretIndex;
        // Backspace steps back one and deletes the character there; Delete removes the character
        // at the cursor and does nothing at the end. E.g. "abc" with caret 2: Backspace gives "ac"
        // with the cursor at 1, Delete gives "ab" with the cursor at 2.
        if (!(sender as Button).Name.Equals ("mBtnDelete"))
        {
            if (mnCursor <= 0)
            {
                ShowCaret ();
                return;
            }
            mnCursor--;
        }
        if (mTxtPrompt.Text.Length > mnCursor)
        {
            StringBuilder sb = new StringBuilder (mTxtPrompt.Text);
            sb.Remove (mnCursor, 1);
            mTxtPrompt.Text = sb.ToString();
        }

        ShowCaret ();
    }

    private void Enter_Clicked(object sender, RoutedEventArgs e)
    {
        // A true DialogResult lets the caller tell Enter apart from Cancel, which closes without
        // setting it.
        DialogResult = true;
        Close();
    }

    private void ModeBtn_Clicked(object sender, RoutedEventArgs e)
    {
        ToggleButton modeBtn = sender as ToggleButton;
        bool iShiftBtn = false;
        if (modeBtn.Name.Equals ("mBtnShift"))
        {
            miShift = modeBtn.IsChecked.Value;
            iShiftBtn = true;
        }
        else
        {
            miCaps = modeBtn.IsChecked.Value;
            mCapsLED.Fill = miCaps ? Brushes.Lime : Brushes.Transparent;
        }

        Grid grid = Content as Grid;
        var btns = from UIElement el in grid.Children
                   where el is Button
                   where (el as Button).Style == (grid.Resources["AlphabetBtn"] as Style)
                   select el as Button;
        foreach (Button b in btns)
        {
            string str = b.Content as string;
            // Letters are upper case when exactly one of shift and caps is on, so shift with caps
            // on gives lower case.
            if (miShift == miCaps)
                b.Content = str.ToLower ();
            else 
                b.Content = str.ToUpper ();
        }

        // Only the shift toggle swaps symbol labels; it exchanges Content and Tag on each press,
        // so two presses restore the first labels.
        if (!iShiftBtn)
            return;

        btns = from UIElement el in grid.Children
                   where el is Button
                   where (el as Button).Style == (grid.Resources["SymbolBtn"] as Style)
                   select el as Button;
        foreach (Button b in btns)
        {
            string str = b.Content as string;
            b.Content = b.Tag as String;
            b.Tag = str;
        }
    }

    private void Reset_Clicked(object sender, RoutedEventArgs e)
    {
        // Clearing empties the prompt, so the cursor can only go back to 0.
        mTxtPrompt.Clear();
        mnCursor = 0;
        ShowCaret();
    }

    private void ShowCaret()
    {
        // Giving the text box focus again after each button press keeps the caret shown at the
        // stored index.
        mTxtPrompt.CaretIndex = mnCursor;
        mTxtPrompt.Focus ();
    }


}
}
