/*
 * Attached string property that fills a TextBlock from a small markup: each '@' starts a segment
 * whose first character chooses bold (b), italic (i) or normal (n) text.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace Atom
{
	public static class RichTextBlock
	{
		public static string GetRichText(DependencyObject sender)
		{
			return (string)sender.GetValue(RichTextProperty);
		}

		public static void SetRichText(DependencyObject sender, string msg)
		{
			sender.SetValue(RichTextProperty, msg);
		}

		public static readonly DependencyProperty RichTextProperty =
				DependencyProperty.RegisterAttached("RichText", typeof(string), typeof(RichTextBlock), new PropertyMetadata(null, RichTextChanged));

		public static void RichTextChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			if (e.NewValue != null)
			{
				var textblock = (TextBlock)sender;
				// Text and Inlines are both cleared so nothing from the previous value remains.
				textblock.Text = null;
				textblock.Inlines.Clear();
				var value = (string)e.NewValue;

				// Example: "Hello @bWorld@n!" becomes "@nHello @bWorld@n!" and splits into "nHello
				// ", "bWorld" and "n!", which give a normal run, a bold run and a normal run.
				// Empty segments are dropped, and a segment that starts with any other character
				// adds nothing.
				if (value.Contains('@'))
				{
					if (!value.StartsWith("@"))
						value = "@n" + value;
					var segments = value.Split("@".ToCharArray(), System.StringSplitOptions.RemoveEmptyEntries);
					foreach (var seg in segments)
					{
						switch (seg[0])
						{
							case 'b':
								textblock.Inlines.Add(new Bold(new Run(seg.Substring(1))));
								break;
							case 'n':
								textblock.Inlines.Add(new Run(seg.Substring(1)));
								break;
							case 'i':
								textblock.Inlines.Add(new Italic(new Run(seg.Substring(1))));
								break;
						}
					}
				}
				else
					textblock.Text = value;
			}
			else
			{
				var textblock = (TextBlock)sender;
				textblock.Text = null;
				textblock.Inlines.Clear();
			}
		}
	}
}
