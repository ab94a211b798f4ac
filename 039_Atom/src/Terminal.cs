/*
 * Shows a scrolling console made of a borderless TextBox in a Consolas font, and appends formatted
 * text to it. Each Write rebuilds the whole text, trims it once it grows too long, then moves the
 * caret and scroll position to the end so the newest output stays visible.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Atom
{
  public class Terminal : ContentControl
  {
    public Terminal()
    {
      FontFamily = new FontFamily("Consolas");

      mText = new TextBox
      {
        HorizontalScrollBarVisibility = ScrollBarVisibility.Hidden,
        VerticalScrollBarVisibility = ScrollBarVisibility.Visible,
        AcceptsReturn = true,
        Focusable = true,
        TextWrapping = TextWrapping.WrapWithOverflow
      };
      mText.BorderThickness = new Thickness(0);

      Content = mText;
      mText.Focus();
    }

    public Color Textcolor
    {
      set { mText.Foreground = new SolidColorBrush(value); }
    }
    public Color Backcolor
    {
      set { mText.Background = new SolidColorBrush(value); }
    }
    TextBox mText;

    public void Write(string fmt, params object[] args)
    {
      string s = mText.Text + string.Format(fmt, args);
      // Above 30000 characters only the last 20000 are kept. For example, a 30500-character buffer
      // drops its first 10500, so trimming happens in batches rather than on every write.
      if (s.Length > 30000)
        s = s.Substring(s.Length - 20000);
      mText.Text = s;
      mText.Select(mText.Text.Length, 0);
      mText.ScrollToEnd();
    }
    public void WriteLine(string fmt, params object[] args)
    {
      Write(fmt, args);
      Write("\r\n");
    }
  }
}
