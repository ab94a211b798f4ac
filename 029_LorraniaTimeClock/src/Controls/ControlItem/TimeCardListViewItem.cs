/*
 * Wraps a TimeCard in a Windows Forms list item whose visible text is the card's user's first and
 * last name joined by a space.
 */
using Lorrania.BusinessObjects;
using System.Windows.Forms;

namespace Lorrania.TimeClock.Controls.ControlItem
{
    public class TimeCardListViewItem : ListViewItem
    { 
        public TimeCard TimeCard {get;set;}

        public TimeCardListViewItem()
        {

        }

        public TimeCardListViewItem(TimeCard timeCard)
        {
            TimeCard = timeCard;

            Text = timeCard.User.FirstName + " " + timeCard.User.LastName;

        }
    }
}
