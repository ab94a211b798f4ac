/*
 * Handles a click on the drop-down button declared in the XAML by reading one line from a fixed
 * URL, parsing it as a number and comparing it with a hard-coded value. Every outcome ends in a
 * message box or silence, and any exception is reported to the user rather than thrown to the
 * caller.
 */
using Lorrania.Controls;
using System;
using System.Globalization;
using System.IO;
using System.Windows;
using System.Net;
namespace Lorrania.Quoting.Controls.Buttons
{

    public partial class CheckNewVersionButton : LorraniaUserControl
    {

        public CheckNewVersionButton()
        {
            InitializeComponent();
        }


        private void CheckNewVersionButtonDropDown_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                using (WebClient webClient = new WebClient())
                using (Stream strm = webClient.OpenRead("http://updates.example/quoteit/version.php"))

                using (StreamReader sr = new StreamReader(strm))
                {
                // Peek returns -1 on an empty response, so the handler then ends silently with no
                // message at all.
                if (sr.Peek() >= 0)
                {
                    string version = sr.ReadLine();
                    // Invariant culture makes the dot the decimal separator whatever the user's
                    // locale; a non-numeric line throws FormatException, which the catch below
                    // reports.
                    double newVersion = Double.Parse(version, CultureInfo.InvariantCulture);

                    // The comparison is numeric, so a reply of 2011.2 exceeds the constant and
                    // offers the website, while an equal reply counts as up to date.
                    if (newVersion > 2011.1018)
                    {
                        if (MessageBox.Show("New Version has been released: " + version + "\n" + "Open LORRANIA website?",
                            "New Version", MessageBoxButton.YesNo, MessageBoxImage.Asterisk, MessageBoxResult.Yes) ==
                            MessageBoxResult.Yes)
                        {
                            System.Diagnostics.Process.Start("http://www.vendor.example");
                        }
                    }
                    else
                    {
                        MessageBox.Show("You are using the latest version!", "Message", MessageBoxButton.OK, 
                            MessageBoxImage.Asterisk);
                    }
                }
                }

            }
            catch (Exception ex)
            {
                // Network, parsing and Process.Start failures all land here, and only the
                // exception's message text is shown.
                MessageBox.Show("Error when checking new version! Msg: " + ex.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }
    }
}
