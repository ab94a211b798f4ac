/*
 * Hosts a hyperlink and handles navigating to, copying and showing its address.
 * OnContextMenuOpening stores the link's original address in linkUrl, which OnCopyClick and
 * OnShowArguments read later, so those handlers only see an address once a context menu has
 * opened. Navigation and copying run only when their LicenseChecker call returns true.
 */
using System;
using System.Diagnostics;
using System.Windows.Documents;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;

namespace Licensing.WPF
{
	/// <summary>
	/// Control that hosts a hyperlink and offers to open, copy or inspect its address.
	/// </summary>
	internal class HyperlinkControl : UserControl
	{
		private object payload;
		/// <summary>
		/// Starting empty means OnCopyClick does nothing until a context menu has set an address.
		/// </summary>
		private string linkUrl = string.Empty;

		public HyperlinkControl()
		{
		}

		public HyperlinkControl(object payload)
		{
			this.payload = payload;
		}

		public string GetLinkText()
		{
			return (string)GetValue(TextProperty);
		}

		public void SetLinkText(string value)
		{
			SetValue(TextProperty, value);
		}

		public static bool CanNavigate()
		{
			return LicenseChecker.c();
		}

		public object GetPayload()
		{
			return payload;
		}

		protected void OnRequestNavigate(object sender, RequestNavigateEventArgs e)
		{
			if (e.Uri != null && LicenseChecker.b())
			{
				Process.Start(e.Uri.ToString());
			}
		}

		protected void OnCopyClick(object sender, RoutedEventArgs e)
		{
			if (!string.IsNullOrEmpty(linkUrl) && LicenseChecker.a())
			{
				Clipboard.SetDataObject(linkUrl, true);
			}
		}

		protected void OnShowArguments(object sender, EventArgs e)
		{
			if (linkUrl == null)
				return;
			// Example: "page?x=1&y=2" gives "page" followed by "Arguments:" and "x=1", then "y=2"
			// on its own indented line, because each "&" becomes a line break.
			string[] parts = linkUrl.Split('?');
			if (parts.Length == 0)
				return;
			string message = parts[0];
			if (parts.Length > 1)
			{
				message += "\r\n\r\nArguments:\r\n";
				for (int index = 1; index < parts.Length; index++)
				{
					message = message + "  " + parts[index];
				}
			}
			MessageBox.Show(message.Replace("%20", " ").Replace("&", "\r\n  "));
		}

		protected void OnContextMenuOpening(object sender, ContextMenuEventArgs e)
		{
			// Any sender that is not a Hyperlink makes this cast throw InvalidCastException.
			Hyperlink link = (Hyperlink)sender;
			if (link.NavigateUri != null)
			{
				linkUrl = link.NavigateUri.OriginalString;
				return;
			}
			linkUrl = string.Empty;
		}

		private static readonly DependencyProperty TextProperty = DependencyProperty.Register("Text", typeof(string), typeof(i), new FrameworkPropertyMetadata(string.Empty));
	}
}
