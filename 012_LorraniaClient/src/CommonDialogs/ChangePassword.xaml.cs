/*
 * Sets a new password for the user the user maintenance screen shows: typed twice, it must match,
 * and is saved on that user at once.
 */
using System;
using Lorrania.BusinessObjects;
using Lorrania.Client.Controls;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Maintenance.Service;

namespace Lorrania.Client.CommonDialogs
{
    public partial class ChangePassword : LorraniaMaintenanceDialogUserControl
    {
        /// <summary>
        /// The same User object the caller passes in; SaveData writes the new password onto it and
        /// hands it to the user manager, so the caller's instance carries the change.
        /// </summary>
        private readonly User _user;

        public ChangePassword(User user)
        {
            _user = user;
            InitializeComponent();
        }

        protected override void LoadControlsData()
        {
            base.LoadControlsData();
            newPasswordLabel.Content = LorraniaGUILanguage.GetGUIText("ChangePassword", "NewPassword");
            confirmPasswordLabel.Content = LorraniaGUILanguage.GetGUIText("ChangePassword", "ConfirmPassword");
        }

        protected override void SetupControls()
        {
            newPasswordBox.Focus();
        }

        /// <summary>
        /// The two boxes are compared as exact, case-sensitive strings, so two empty boxes count as
        /// a match and pass this check.
        /// </summary>
        protected override bool ValidateSaveData()
        {
            if (newPasswordBox.Password != confirmPasswordBox.Password)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("ChangePassword", "PasswordsDoNotMatchDialogMessage"));
                // Only the confirmation is cleared; the new password stays typed so the user just
                // retypes the second box, where the focus goes.
                confirmPasswordBox.Clear();
                confirmPasswordBox.Focus();
                return false;
            }
            return true;
        }

        /// <summary>
        /// The manager's Save answers with a text: empty means saved, anything else is an error
        /// message.
        /// </summary>
        protected override bool SaveData()
        {
            _user.Password = newPasswordBox.Password;
            // The object is flagged as changed together with the new password before it goes to
            // Save.
            _user.IsChanged = true;
            string result;
            try
            {
                result = ManagerFactory.GetInstance().GetManager<IUserManager>().Save(_user);
            }
            catch (Exception ex)
            {
                // A thrown exception becomes its text, so it takes the same error path as a
                // message returned by Save.
                result = ex.ToString();
            }
            if (result.Length > 0)
            {
                UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", result));
                return false;
            }
            // The base save step runs only after the user was stored without error.
            return base.SaveData();
        }
    }
}
