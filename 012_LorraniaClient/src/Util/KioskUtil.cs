/*
 * Gives kiosk screens their data: bulletin messages cut to a limit, message text formatted for
 * display, user lookup, and time cards or time sheets bound to WPF ListViews. Every member is
 * static and goes through manager services fetched once from ManagerFactory. LoadTimeCardListView
 * also works out each card's total of regular and overtime hours before the cards are displayed.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using Lorrania.BusinessObjects;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Services.TimeClock.Service;
using Lorrania.Services;

namespace Lorrania.Client.Util
{
    public class KioskUtil
    {
        /// <summary>
        /// Static initializers resolve the managers once, when the class is first used, and every
        /// kiosk call shares them.
        /// </summary>
        private static IBulletinMessageManager bulletinMessageManager =
           ManagerFactory.GetInstance().GetManager<IBulletinMessageManager>();

        private static IUserManager userManager =
            ManagerFactory.GetInstance().GetManager<IUserManager>();

        private static ITimeCardManager timeCardManager =
            ManagerFactory.GetInstance().GetManager<ITimeCardManager>();

        private static ITimeCardTotalManager timeCardTotalManager =
            ManagerFactory.GetInstance().GetManager<ITimeCardTotalManager>();

        private static ITimeClockEntryManager timeClockEntryManager =
            ManagerFactory.GetInstance().GetManager<ITimeClockEntryManager>();

        /// <summary>
        /// Keeps the first limit messages in the order the manager returns them; an empty result
        /// gives an empty list, and a limit of zero or less still yields the first message, since
        /// the count is checked only after each add.
        /// </summary>
        public static List<BulletinMessage> GetLatestOrgMessages(int limit)
        {
            List<BulletinMessage> items = bulletinMessageManager.FindAllOrganizationMessages(true);

            List<BulletinMessage> resultItems = new List<BulletinMessage>();

            int i = 0;
            foreach (BulletinMessage bm in items)
            {
                resultItems.Add(bm);
                i++;
                if (i >= limit)
                {
                    break;
                }
            }

            return resultItems;
        }

        public static List<BulletinMessage> GetLatestPersonalMessages(int userId, int limit)
        {
            List<BulletinMessage> items = bulletinMessageManager.FindMessagesByUser(userId, true);

            var resultItems = new List<BulletinMessage>();

            int i = 0;
            foreach (BulletinMessage bm in items)
            {
                resultItems.Add(bm);
                i++;
                if (i >= limit)
                {
                    break;
                }
            }

            return resultItems;
        }

        /// <summary>
        /// Same cut-off rule as the other message lists; the manager call takes only the department
        /// id.
        /// </summary>
        public static List<BulletinMessage> GetLatestDepartmentMessages(int departmentId, int limit)
        {
            List<BulletinMessage> items = bulletinMessageManager.FindMessagesByUserDepartment(departmentId);

            var resultItems = new List<BulletinMessage>();

            int i = 0;
            foreach (BulletinMessage bm in items)
            {
                resultItems.Add(bm);
                i++;
                if (i >= limit)
                {
                    break;
                }
            }

            return resultItems;
        }

        /// <summary>
        /// Example: index 2, count 5, posted Mar 03, ending Mar 10 gives "Message # 2 of 5\nMar 03
        /// - Mar 10\n" followed by the text; without an end date the text follows the posted date
        /// on the same line.
        /// </summary>
        public static string FormatAnnouncement(BulletinMessage msg, int index, int count)
        {
            string displayString = "";

            displayString = "Message # " + index.ToString() + " of " + count.ToString() + "\n";
            if (msg.PostedDate != null)
            {
                displayString =
                displayString + msg.PostedDate.Value.ToString("MMM dd") + " ";
            }
            if (msg.EndDate != null)
            {
                displayString =
                displayString + " - " + msg.EndDate.Value.ToString("MMM dd") + "\n";
            }
            displayString = displayString + msg.Message;

            return displayString;
        }

        public static User GetUser(int userId)
        {
            User user = userManager.FindById(userId);
            return user;
        }

        public static void LoadTimeCardListView(ListView listView, int userId)
        {
            // Cleared first, so a null result from the manager leaves the view empty rather than
            // showing the previous user's cards.
            listView.ItemsSource = null;

            IList<TimeCard> items = null;

            // The manager is called with the fixed argument 20 alongside the user id.
            items = timeCardManager.FindByUserID(userId, 20);

            if (items != null)
            {
                System.Collections.ObjectModel.ObservableCollection<TimeCard> resultItems = new System.Collections.ObjectModel.ObservableCollection<TimeCard>(items);
                foreach (TimeCard tc in resultItems)
                {
                    IList<TimeCardTotal> tcTotals = timeCardTotalManager.FindTimeCardTotalsByTimeCard(tc.Id);

                    if (tcTotals != null)
                    {
                        // Used only as an accumulator for the hours summed below.
                        TimeCardTotal totalData = new TimeCardTotal();
                        foreach (TimeCardTotal tcTotal in tcTotals)
                        {
                            // Only entries of regular or overtime type (levels 1 to 3) count;
                            // hours of any other entry type are left out of the total.
                            if (tcTotal.TimeClockEntryType.Overtime1 ||
                                tcTotal.TimeClockEntryType.Overtime2 ||
                                tcTotal.TimeClockEntryType.Overtime3 ||
                                tcTotal.TimeClockEntryType.RegularHours)
                            {
                                totalData.TotalHours += tcTotal.TotalHours;
                            }
                        }

                        // The sum is written onto the card object itself for the list view to
                        // show; a card with no totals list keeps its existing value.
                        tc.TimeCardTotalHours = totalData.TotalHours;
                    }
                }
                // A deferred LINQ query, newest start date first, run when the ListView enumerates
                // it.
                listView.ItemsSource = from tc1 in resultItems
                                       orderby tc1.StartDate descending
                                       select tc1;
            }
        }

        /// <summary>
        /// The time sheet of a time card: its time clock entries in the order they were clocked in.
        /// </summary>
        public static void LoadTimeSheetListView(ListView listView, TimeCard timeCard)
        {
            // Cleared so that a null time card leaves the view empty.
            listView.ItemsSource = null;

            if (timeCard != null)
            {
                // The query is deferred, so the manager is called when the ListView enumerates it.
                listView.ItemsSource = from entry in timeClockEntryManager.FindByTimeCard(timeCard.Id)
                                       orderby entry.ClockIn
                                       select entry;
            }
        }
    }
}
