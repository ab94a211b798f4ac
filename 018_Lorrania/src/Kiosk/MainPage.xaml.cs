/*
 * Kiosk start page that shows recent organization bulletin messages and takes a numeric user code
 * from on-screen image keys, the keyboard or a list of recent logins. Login turns the code into an
 * int and asks the parent MainWindow's SetUserInfo for the user. On success it moves that id to
 * the front of the "KioskLogin" list in the user preferences INI file and navigates to a MenuPage.
 * On failure it clears the code. The recent-logins list is read back from the same INI entry each
 * time the page loads, and the arrow buttons page through the loaded messages with the index kept
 * in range.
 */
namespace Lorrania.Kiosk
{
    #region Using Directives
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Linq;

    using Lorrania.BusinessObjects;
    using Lorrania.Client;
    using Lorrania.Client.UIManager;
    using Lorrania.Client.Util;
    using Lorrania.Controls;
    using CysaVio;
    using Lorrania.Services;
    using Lorrania.Services.WorkOrders.Service;
    using Lorrania.Services.Maintenance.Service;
    using PriveVik;
    using Atom;
    #endregion

    /// <summary>
    /// Interaction logic for MainPage.xaml.
    /// </summary>
    public partial class MainPage : LorraniaPage
    {
        /// <summary>
        /// Filled by Page_Loaded; ArrowButton_MouseUp reads its Count, so it relies on the page
        /// having loaded first.
        /// </summary>
        List<BulletinMessage> bulletinMessages;
        /// <summary>
        /// Maximum number of messages requested from KioskUtil.GetLatestOrgMessages.
        /// </summary>
        int msgLimit = 3;
        /// <summary>
        /// Zero-based index of the message on screen; ArrowButton_MouseUp clamps it to 0..Count-1.
        /// </summary>
        int currentMsgIdx = 0;

        /// <summary>
        /// Resolves the ids stored in the recent-logins entry back to User objects.
        /// </summary>
        IUserManager _userManager = ManagerFactory.GetInstance().GetManager<IUserManager>();

        public MainPage()
        {
            InitializeComponent();
        }

        #region event handling

        private void closeButton_Click(object sender, RoutedEventArgs e)
        {
            ExitKiosk();
        }

        private void ExitKiosk()
        {
            Environment.Exit(0);
        }

        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            bulletinMessages = KioskUtil.GetLatestOrgMessages(msgLimit);
            // The first message is shown as position 1 of Count; with no messages the box is left
            // empty.
            messageTextBox.Text = bulletinMessages.Count > 0 ? KioskUtil.FormatAnnouncement(bulletinMessages[0],1, bulletinMessages.Count) : "";

            LoadLastLogins();
        }

        /// <summary>
        /// Rebuilds the recent-logins list from the comma-separated ids under "KioskLogin",
        /// returning early when the preferences file is missing or the entry is empty.
        /// SaveToLastLogins writes the list with a trailing comma, so "7,3," splits into "7", "3"
        /// and a final empty piece; only pieces for which FindById returns a user are added.
        /// </summary>
        private void LoadLastLogins()
        {
            // Clearing first keeps repeated loads from duplicating entries.
            LastLoginsListView.Items.Clear();

            string path = ZalteVex.FILE_USER_PREFERENCES_PATH;

            if(!File.Exists(path))
                return;

            IniFile file = new IniFile(path);
            string lastLogins = file["KioskLogin"].GetS("KioskLogin");

            if (lastLogins.Length == 0)
                return;

            string[] ids = lastLogins.Split(',');
            int id;
            User user;

            foreach (string item in ids)
            {
                id = MFormatUtils.IntParse(item);

                user = _userManager.FindById(id);
                if(user != null)
                LastLoginsListView.Items.Add(user);
            }
        }

        /// <summary>
        /// Puts userId at the front of the stored list and drops any earlier copy of it, so the
        /// newest login comes first. For example, "3,7,5," with userId 7 becomes "7,3,5,", and with
        /// userId 9 it becomes "9,3,7,5,". Nothing is stored when the preferences file does not
        /// exist.
        /// </summary>
        private void SaveToLastLogins(int userId)
        {
            string path = ZalteVex.FILE_USER_PREFERENCES_PATH;
            if (!File.Exists(path))
                return;


            IniFile file = new IniFile(path);
            string lastLogins = file["KioskLogin"].GetS("KioskLogin");
            string entry = userId + ",";

            // Adding a leading comma makes both sides match whole ids only, so ",7," is not found
            // inside ",17,".
            if (("," + lastLogins).IndexOf("," + entry) < 0)
            {
                lastLogins = entry + lastLogins;
            }
            else
            {
                // Replacing ",7," with "," in ",3,7,5," gives ",3,5,"; Substring(1) drops the
                // added comma before the entry is put in front.
                lastLogins = entry + ("," + lastLogins).Replace("," + entry, ",").Substring(1);
            }

            file["KioskLogin"].Set("KioskLogin", lastLogins);
        }

        private void homeButton_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Shows the code typed so far in a message box.
            MessageBox.Show(codeTextBox.Text);
        }

        /// <summary>
        /// Dims the pressed image key; MouseLeave and MouseUp restore full opacity.
        /// </summary>
        private void Button_MouseDown(object sender, MouseButtonEventArgs e)
        {
            var item = sender as Image;
            item.Opacity = 0.5;
        }

        private void Button_MouseLeave(object sender, MouseEventArgs e)
        {
            var item = sender as Image;
            item.Opacity = 1.0;
        }

        private void Button_MouseUp(object sender, MouseButtonEventArgs e)
        {
            var item = sender as Image;
            item.Opacity = 1.0;
            // ButtonBack deletes the last character; every other key appends its Tag, the text
            // that key contributes to the code.
            if (sender.Equals(this.ButtonBack))
            {
                string text = codeTextBox.Text;
                // Guards against Substring on an empty code.
                if (text.Length >= 1)
                {
                    text = text.Substring(0, text.Length - 1);
                    codeTextBox.Text = text;
                }
            }
            else
            {
                codeTextBox.Text += item.Tag;
            }
        }

        private void enterButton_MouseUp(object sender, MouseButtonEventArgs e)
        {
            Login();
        }

        private void Login()
        {
            // An empty code is ignored, so nothing is looked up.
            if (codeTextBox.Text.Length <= 0)
            {
                return;
            }

            int userId = MFormatUtils.IntParse(codeTextBox.Text);
            // The page expects to be hosted directly in MainWindow, whose SetUserInfo shows the
            // "not found" message and returns null for an unknown id.
            MainWindow window = this.Parent as MainWindow;

            User user = window.SetUserInfo(userId);
            if (user != null)
            {
                //Saves the last login on file
                SaveToLastLogins(userId);

                MenuPage menuPage = new MenuPage(user);
                this.NavigationService.Navigate(menuPage);
            }
            else
            {
                // reset pin number so that user cannot continue navigation
                codeTextBox.Text = "";
            }
        }

        /// <summary>
        /// Up moves to the previous message and down to the next. The index is then clamped, so
        /// with 3 messages at index 2, down stays at 2 and shows position 3 of 3.
        /// </summary>
        private void ArrowButton_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // With no messages there is nothing to show, and the clamp below would otherwise
            // produce index -1.
            if (bulletinMessages.Count <= 0)
                return;

            if (sender.Equals(this.upButton))
                currentMsgIdx--;
            if (sender.Equals(this.downButton))
                currentMsgIdx++;

            if (currentMsgIdx < 0)
                currentMsgIdx = 0;
            if (currentMsgIdx >= bulletinMessages.Count)
                currentMsgIdx = bulletinMessages.Count - 1;

            messageTextBox.Text = KioskUtil.FormatAnnouncement(bulletinMessages[currentMsgIdx], currentMsgIdx + 1, bulletinMessages.Count);
        }

        /// <summary>
        /// Toggles the keypad grid. When it is hidden, the message border spans 3 rows to fill the
        /// freed space; when it is shown, the border goes back to 1 row.
        /// </summary>
        private void expandButton_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if(this.buttonsGrid.Visibility == Visibility.Visible)
            {
                Grid.SetRowSpan(messageBorder, 3);
                this.buttonsGrid.Visibility = Visibility.Hidden;
            }
            else
            {
                Grid.SetRowSpan(messageBorder, 1);
                this.buttonsGrid.Visibility = Visibility.Visible;
            }
        }

        private void LastLoginsListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The null checks cover the clearing of Items in LoadLastLogins, which can raise this
            // event with no selection.
            if (LastLoginsListView == null || LastLoginsListView.SelectedItem == null)
                return;

            User selected = LastLoginsListView.SelectedItem as User;

            // Picking a recent user fills in its id and runs the same Login path as a typed code.
            this.codeTextBox.Text = selected.Id.ToString();
            Login();
        }

        private void CodeTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Pressing Enter in the code box submits the code, like the enter button.
            if (e.Key == Key.Return || e.Key == Key.Enter)
            {
                Login();
            }
        }
        #endregion
    }
}
