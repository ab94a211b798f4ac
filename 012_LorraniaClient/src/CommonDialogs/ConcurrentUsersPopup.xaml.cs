/*
 * Lists the users whose ids appear in the license's concurrent-user list and heads the list with
 * their count. The constructor loads the XAML first, because filling needs usersListView, and then
 * fills the list once; the OK button closes through the base dialog's close handler.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

using Lorrania.Client.Controls;
using Lorrania.Client.Util;
using Lorrania.Controls;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Services.Maintenance.ServiceImpl;


using UserServ = Lorrania.Services.Maintenance.Service;

using Lorrania.BusinessObjects;

namespace Lorrania.Client.CommonDialogs
{
    /// <summary>
    /// Interaction logic for ConcurrentUsersPopup.xaml
    /// </summary>
    public partial class ConcurrentUsersPopup : LorraniaMaintenanceDialogUserControl
    {
        private UserManager userManager =(UserManager) ManagerFactory.GetInstance().GetManager<IUserManager>();

        public ConcurrentUsersPopup()
            : base()
        {
            this.InitializeComponent();

            this.SetupGUIControls();
        }

        private void SetupGUIControls()
        {
            // Each user from FindAll is kept only when its Id is in this list, so listed ids with
            // no matching user never appear, and the order follows FindAll.
            List<int> usersList = LicenseUtil.GetConcurrentUserIdsList();
            this.usersListView.Items.Clear();
            foreach (User user in userManager.FindAll())
            {
                if (usersList.Contains(user.Id))
                {
                    this.usersListView.Items.Add(user);
                }
            }

            // The count is read after filling; for example, three matches give "Concurrent Users:
            // (3)".
            usersLable.Content = "Concurrent Users: (" + usersListView.Items.Count + ")";

        }

        private void okButton_Click(object sender, RoutedEventArgs e)
        {
            CloseButton_Click(null, null);
        }
    }
}
