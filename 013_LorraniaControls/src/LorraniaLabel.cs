/*
 * The labels of the screens. LanguageID names a text of the "Common" section of the GUI texts and
 * puts it in Content, so a label can take its caption from the text store in XAML.
 * LorraniaShortDateLabel shows a date in the current culture's short date pattern.
 */
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using Lorrania.Resources;

namespace Lorrania.Controls
{
    public class LorraniaLabel : Label
    {
        public static readonly DependencyProperty LanguageIDProperty =
            DependencyProperty.Register("LanguageID", typeof(string), typeof(LorraniaLabel), new FrameworkPropertyMetadata(null, OnLanguageIDChanged));

        public string LanguageID
        {
            get { return (string)GetValue(LanguageIDProperty); }
            set { SetValue(LanguageIDProperty, value); }
        }

        private static void OnLanguageIDChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (e.NewValue != null)
                ((LorraniaLabel)d).Content = LorraniaGUILanguage.GetGUIText("Common", (string)e.NewValue);
        }
    }

    public class LorraniaHeaderLabel : LorraniaLabel
    {
    }

    public class LorraniaShortDateLabel : LorraniaLabel
    {
        public LorraniaShortDateLabel()
        {
            ContentStringFormat = CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;
        }
    }
}
