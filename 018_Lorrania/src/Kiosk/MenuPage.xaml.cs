/*
 * Drives the kiosk menu page. When the page loads, it gathers the signed-in user's latest personal
 * bulletin messages, then their department's, and shows the first one. The up and down images step
 * a shared index through that list and clamp it at both ends. The expand image toggles whether the
 * bulletin grid fills the page. The arrow handlers read bulletinMessages and currentMsgIdx, so
 * they rely on Page_Loaded having filled the list first.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using Lorrania.Client.UIManager;
using CysaVio;
using Lorrania.BusinessObjects;
using Lorrania.Client.Util;
using Lorrania.Controls;

namespace Lorrania.Kiosk
{
    public partial class MenuPage : LorraniaPage
    {
        #region Variable Declaration

        private User _loggedUser;
        /// <summary>
        /// Passed as the count to both message queries, so the combined list comes from two
        /// requests of this size.
        /// </summary>
        private int msgLimit = 3;
        private List<BulletinMessage> bulletinMessages;
        /// <summary>
        /// Zero-based position of the shown message; the position passed for display is this plus
        /// one.
        /// </summary>
        private int currentMsgIdx;
        #endregion Variable Declaration

        public MenuPage(User loggedUser)
        {
            _loggedUser = loggedUser;
            this.InitializeComponent();
        }

        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            bulletinMessages = KioskUtil.GetLatestPersonalMessages(_loggedUser.Id, this.msgLimit);
            if (_loggedUser.DepartmentFK != null)
            {
                List<BulletinMessage> departmentMsg = KioskUtil.GetLatestDepartmentMessages(_loggedUser.DepartmentFK.Value, this.msgLimit);
                // Department messages are appended after the personal ones, so personal messages
                // always come first in paging order.
                foreach (BulletinMessage msg in departmentMsg) { bulletinMessages.Add(msg); }
            }
            messageTextBox.Text = "Welcome back " + _loggedUser.FullName + "! \n" + messageTextBox.Text;
            // Shows entry 0 as position 1 of the total; with no messages the box is emptied.
            this.messageTextBox.Text = (this.bulletinMessages.Count > 0) ?
                KioskUtil.FormatAnnouncement(this.bulletinMessages[0], 1, this.bulletinMessages.Count) : "";
        }

        void SetMenuStatus(Button imgButton, bool status)
        {
            imgButton.IsEnabled = status;
            imgButton.Opacity = (status ? 1 : 0.5);
        }

        private void Button_MouseDown(object sender, MouseButtonEventArgs e)
        {
            FrameworkElement element = sender as FrameworkElement;
            if (element.IsEnabled)
                element.Opacity = 0.5;
        }

        private void Button_MouseLeave(object sender, MouseEventArgs e)
        {
            FrameworkElement element = sender as FrameworkElement;
            if (element.IsEnabled)
                element.Opacity = 1;
        }

        private void ArrowButton_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (bulletinMessages.Count <= 0)
                return;

            if (sender.Equals(upButton))
                this.currentMsgIdx--;
            if (sender.Equals(downButton))
                this.currentMsgIdx++;

            if (this.currentMsgIdx < 0)
                this.currentMsgIdx = 0;
            // Example: with 4 messages and the index at 3, pressing down makes 4, which is clamped
            // back to 3, so the last message stays shown.
            if (this.currentMsgIdx >= this.bulletinMessages.Count)
                this.currentMsgIdx = this.bulletinMessages.Count - 1;
            this.messageTextBox.Text = KioskUtil.FormatAnnouncement(this.bulletinMessages[this.currentMsgIdx], 
                this.currentMsgIdx + 1, this.bulletinMessages.Count);
        }

        private void expandButton_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Switches between the bulletin grid spanning all three rows with the lower grid
            // collapsed, and the one-row layout with the lower grid visible.
            if(this.OtherGrid.Visibility == Visibility.Visible)
            {
                Grid.SetRowSpan(this.BulletinGrid, 3);
                this.OtherGrid.Visibility = Visibility.Collapsed;
            }
            else
            {
                Grid.SetRowSpan(this.BulletinGrid, 1);
                this.OtherGrid.Visibility = Visibility.Visible;
            }
        }
    }
}
