/*
 * WinForms list row that carries a User plus picture and time-card flags; the user constructor
 * labels the row with first and last name joined by one space.
 */
using System.Windows.Forms;
using Lorrania.BusinessObjects;

namespace Lorrania.TimeClock.Controls.ControlItem
{
    public class UserListViewItem : ListViewItem
    {
        public User User
        {
            get;
            set;
        }

        public Picture Picture
        {
            get;
            set;
        }

        public bool IsPictureLoaded
        {
            get;
            set;
        }

        public bool ValidDateRangeForTimeCard
        {
            get;
            set;
        }

        public UserListViewItem() : base()
        {
        }

        public UserListViewItem(User user) : base()
        {
            User = user;
            this.Text = user.FirstName + " " + user.LastName;
        }
        /// <summary>
        /// Write-only; setting it only changes the row's ForeColor.
        /// </summary>
        public System.Drawing.Color TextColor
        {
            set { this.ForeColor = value; }
        }
    }
}
