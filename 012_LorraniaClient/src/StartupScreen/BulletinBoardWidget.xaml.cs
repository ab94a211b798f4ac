/*
 * Shows organisation messages and the current user's personal messages in two text boxes, each
 * paged with its own up and down arrows. On load it fetches both lists and shows the first message
 * of each; the arrow handler moves one index and redraws both boxes from the stored lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Lorrania.Client.Controls;
using Lorrania.Client.Util;
using Lorrania.BusinessObjects;

namespace Lorrania.Client.StartupScreen
{
    public partial class BulletinBoardWidget : LorraniaWidgetUserControl
    {
        /// <summary>
        /// Caps only the organisation fetch; the personal fetch passes its own literal 3.
        /// </summary>
        private const int LIMIT = 3;

        private List<BulletinMessage> companyMsgList = null;
        /// <summary>
        /// Zero-based position in companyMsgList, shown to the user as index + 1.
        /// </summary>
        private int companyMsgIndex;

        private List<BulletinMessage> personalMsgList = null;
        private int personalMsgIndex;

        public BulletinBoardWidget()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Needs UserContext.CurrentUser when the control loads, and fills both lists before
        /// SetupGUI reads their Count.
        /// </summary>
        private void LorraniaWidgetUserControl_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            companyMsgList = KioskUtil.GetLatestOrgMessages(LIMIT);
            personalMsgList = KioskUtil.GetLatestPersonalMessages(this.UserContext.CurrentUser.Id, 3);

            this.SetupGUI();
        }

        private void SetupGUI()
        {
            this.CompanyMsgTextBox.Text = companyMsgList.Count > 0 ? KioskUtil.FormatAnnouncement(companyMsgList[0], 1, companyMsgList.Count) : "";
            this.PersonalMsgTextBox.Text = personalMsgList.Count > 0 ? KioskUtil.FormatAnnouncement(personalMsgList[0], 1, personalMsgList.Count) : "";
        }

        /// <summary>
        /// Indices are clamped to 0..Count-1 rather than wrapping; with 3 messages at index 2, the
        /// down arrow gives 3, which is set back to 2 and shown as 3 of 3.
        /// </summary>
        private void Arrows_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (sender.Equals(this.companyArrowUp))
            {
                this.companyMsgIndex--;
                if (this.companyMsgIndex < 0)
                {
                    this.companyMsgIndex = 0;
                }
            }
            else if (sender.Equals(this.companyArrowDown))
            {
                this.companyMsgIndex++;
                if (this.companyMsgIndex >= this.companyMsgList.Count)
                {
                    this.companyMsgIndex = this.companyMsgList.Count - 1;
                }
            }
            else if (sender.Equals(this.personalArrowUp))
            {
                this.personalMsgIndex--;
                if (this.personalMsgIndex < 0)
                {
                    this.personalMsgIndex = 0;
                }
            }
            else if (sender.Equals(this.personalArrowDown))
            {
                this.personalMsgIndex++;
                if (this.personalMsgIndex >= this.personalMsgList.Count)
                {
                    this.personalMsgIndex = this.personalMsgList.Count - 1;
                }
            }

            // Both boxes are redrawn whichever arrow was pressed, and an empty list shows an empty
            // string.
            this.CompanyMsgTextBox.Text = companyMsgList.Count > 0 ? KioskUtil.FormatAnnouncement(companyMsgList[companyMsgIndex], companyMsgIndex + 1, companyMsgList.Count) : "";
            this.PersonalMsgTextBox.Text = personalMsgList.Count > 0 ? KioskUtil.FormatAnnouncement(personalMsgList[personalMsgIndex], personalMsgIndex + 1, personalMsgList.Count) : "";
        }
    }
}
