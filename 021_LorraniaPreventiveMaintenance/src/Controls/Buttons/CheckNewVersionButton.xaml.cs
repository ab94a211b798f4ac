/*
 * Checks for a newer release when the drop-down is clicked. It downloads a small text resource
 * over HTTP, reads its first line as a version number and compares it with a fixed installed
 * version. If the remote number is higher, it offers to open the product website; otherwise it
 * reports that the copy is current. Download and parse failures end in one error message box.
 */
#region Using Directives

using System;
using System.Windows;
using Lorrania.PreventiveMaintenance.UIManager;
using System.IO;
using System.Globalization;
using System.Diagnostics;
using System.Net;

#endregion

namespace Lorrania.PreventiveMaintenance.Controls.Buttons
{
	/// <summary>
	/// Interaction logic for CheckNewVersionButton.xaml
	/// </summary>
	public partial class CheckNewVersionButton
	{
		#region Constructor
		/// <summary>
		/// Constructor Method for the CheckNewVersionButton.
		/// </summary>
		public CheckNewVersionButton()
		{
			// Needed to initialize all XAML Components
			this.InitializeComponent();
		}
        #endregion

        #region CheckNewVersionButtonDropDown Events
        /// <summary>
        /// CheckNewVersionButtonDropDown Click Event Handler.
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">RoutedEventArgs</param>
        private void CheckNewVersionButtonDropDown_Click(object sender, RoutedEventArgs e)
        {
            // Handle Check New Version

            try
            {
                using (WebClient client = new WebClient())
                using (Stream stream = client.OpenRead("http://updates.vendor.example/maintenance/version.php"))
                using (StreamReader reader = new StreamReader(stream))
                {
                // Peek returns -1 on an empty response, so nothing is shown in that case.
                if (reader.Peek() >= 0)
                {
                    String str = reader.ReadLine();
                    // InvariantCulture makes '.' the decimal separator on every user locale. Text
                    // that is not a number throws here and goes to the catch below.
                    double newVersion2 = double.Parse(str, System.Globalization.CultureInfo.InvariantCulture);
                    double currentVersion = 2011.1018;

                    // This is a plain numeric comparison. For example, "2011.1020" parses to a
                    // value greater than 2011.1018, so the prompt appears.
                    if (newVersion2 > currentVersion)
                    {
                        // Yes is the default button, so pressing Enter opens the site.
                        if (MessageBox.Show("New Version has been released: " + str + "\nOpen LORRANIA website?", "New Version", MessageBoxButton.YesNo, MessageBoxImage.Information, MessageBoxResult.Yes) == MessageBoxResult.Yes)
                        {
                            Process.Start("http://www.vendor.example");
                        }
                    }
                    else
                    {
                        MessageBox.Show("You are using the latest version!", "Message", MessageBoxButton.OK, MessageBoxImage.Information);
                    }
                }
                }
            }
            catch (Exception exc)
            {
                // Network, stream and parse failures all land here. Only the exception message is
                // shown.
                MessageBox.Show("Error when checking new version! Msg: " + exc.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
        #endregion
	}
}
