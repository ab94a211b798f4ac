/*
 * Shows the current QuoteIt license status in a WPF dialog and lets the user either enter a new
 * key or ask for an upgrade. On load it checks the concurrent-user status and that the data from
 * LoadZalteVexData has a KQ of at least 50 characters. If either check fails it reports an error
 * and stops there; otherwise it fills the controls and obtains the organization manager. A key is
 * accepted only after LoadLicenseKey succeeds, the key's customer matches the organization's name
 * and, when online, the expiry is still ahead of internet time. The request button builds a query
 * string from organization and user contact data and opens it in the default browser.
 */
using System;
using Lorrania.BusinessObjects;
using Lorrania.Client.Controls;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Maintenance.Service;
using PriveVik;
using System.Windows;
using System.Collections.Generic;
using Lorrania.Client.UIManager;

namespace Lorrania.Client.CommonDialogs
{
    /// <summary>
    /// Interaction logic for LicenseQuoteItPopup.xaml
    /// </summary>
    public partial class LicenseQuoteItPopup : LorraniaMaintenanceDialogUserControl
    {
        /// <summary>
        /// Loaded at startup and reloaded after a key is saved.
        /// </summary>
        private ZalteVexData zalteVexData = null;
        /// <summary>
        /// Assigned only at the end of the Loaded handler, so the validate and request handlers
        /// depend on load having finished.
        /// </summary>
        private IOrganizationManager orgManager = null;
        /// <summary>
        /// Re-read with FindFirst before each use, so an organization changed elsewhere is picked
        /// up.
        /// </summary>
        private Organization org = null;

        public LicenseQuoteItPopup()
        {
            InitializeComponent();
        }

        private void LicensePopupPopupUserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Any non-zero status is treated as a failure.
            if (Client.Util.LicenseUtil.CheckConcurrentUserStatus(UserContext.CurrentUser.Id) != 0)
            {
                MessageBox.Show(LorraniaGUILanguage.GetGUIText("License", "ConcurrentUserStatusNotFoundErrorMessage"), "Error", MessageBoxButton.OK, MessageBoxImage.Stop);

                Application.Current.Shutdown();
            }

            #region Load ZalteVexData (License) 

            zalteVexData = Client.Util.LicenseUtil.LoadZalteVexData();
            
            // Missing data or a missing KQ ends setup before any control is filled.
            if (zalteVexData == null || zalteVexData.KQ == null)
            {
                MessageBox.Show(LorraniaGUILanguage.GetGUIText("License", "ZalteVexDataIsEmptyErrorMessage"), "Error", MessageBoxButton.OK, MessageBoxImage.Stop);
                CloseWindow();
                return;
            }
            else
            {
                // A KQ of 49 characters, for example, is rejected here.
                if (zalteVexData.KQ.Length < 50)
                {
                    MessageBox.Show(LorraniaGUILanguage.GetGUIText("License", "InvalidLicenseDataErrorMessage"), "Error", MessageBoxButton.OK, MessageBoxImage.Stop);
                    CloseWindow();
                    return;
                }
            }

            #endregion 

            // Controls are filled before orgManager is assigned on the next lines.
            SetupGUIControls();

            orgManager = ManagerFactory.GetInstance().GetManager<IOrganizationManager>();
            org = orgManager.FindFirst(); 
        }

        /// <summary>
        /// Load license info and setup GUI interface.
        /// </summary>
        private void SetupGUIControls()
        {
            // Refreshes the static LIC_ values read below, so it has to run before they are used.
            Util.LicenseQuoteIt.ReloadQuoteItLicense();

            // Displays users in use against users allowed, for example "3 / 10".
            usersTextBox.Text = Client.Util.LicenseUtil.GetConcurrentUsersNumber() + " / " + Util.LicenseQuoteIt.LIC_QUOTEIT_CONCURRENT_USERS;
            licenseTypeTextBox.Text = ((Util.LicenseQuoteItTypes)Util.LicenseQuoteIt.LIC_QUOTEIT_TYPE).ToString();

            // All three radios are enabled first so a reload after saving a key starts fresh. The
            // switch then disables them by type: Premier disables Professional only, Professional
            // disables Professional and Premier, and Enterprise disables all three. Any other type
            // leaves all three enabled.
            licProfessionalRadio.IsEnabled = true;
            licPremierRadio.IsEnabled = true;
            licEnterpriseRadio.IsEnabled = true;

            int itemsLimitNumber = Util.LicenseQuoteIt.GetItemLimit(Util.LicenseQuoteIt.LIC_QUOTEIT_TYPE);
            IItemManager itemManager = ManagerFactory.GetInstance().GetManager<IItemManager>();
            List<Item> itemList = itemManager.FindAll(); 
            // int.MaxValue means unlimited. For example, 120 items with a limit of 500 shows "120
            // / 500", while an unlimited license shows the count followed by the NoLimit text.
            itemsTextBox.Text = itemList.Count + ((itemsLimitNumber == int.MaxValue) ? LorraniaGUILanguage.GetGUIText("License", "NoLimit") : " / " + itemsLimitNumber);
            
            switch(Util.LicenseQuoteIt.LIC_QUOTEIT_TYPE)
            {
                case (int)Util.LicenseQuoteItTypes.Premier:
                     licProfessionalRadio.IsEnabled = false; 
                    break;
                case (int)Util.LicenseQuoteItTypes.Professional:
                    licPremierRadio.IsEnabled = false;
                    licProfessionalRadio.IsEnabled = false;
                    break;
                case (int)Util.LicenseQuoteItTypes.Enterprise:
                    licPremierRadio.IsEnabled = false;
                    licProfessionalRadio.IsEnabled = false;
                    licEnterpriseRadio.IsEnabled = false;
                    break;
            }

            keyTextBox.Clear();
        }

        /// <summary>
        /// Validate new license key.
        /// </summary>
        private void validateButton_Click(object sender, RoutedEventArgs e)
        {
            #region Check license

            // A key made only of whitespace counts as empty.
            if(keyTextBox.Text.Trim().Length == 0)
            {
                MessageBox.Show(LorraniaGUILanguage.GetGUIText("License", "LicenseKeyEmpty"), "Warning", MessageBoxButton.OK, MessageBoxImage.Warning);
                keyTextBox.Focus(); 
                return; 
            }

            // Disabled to block repeated clicks while validating; every failing branch below
            // re-enables it before returning.
            validateButton.IsEnabled = false; 

            // Load license key  
            string msg = "";
            // A non-empty return is an error message. On success, LIC_CUSTOMER, LIC_DT_CREATED and
            // EXP_HOURS hold the values from the new key.
            msg = Util.LicenseQuoteIt.LoadLicenseKey(keyTextBox.Text.Trim());
            if (msg.Length > 0)
            {
                MessageBox.Show(msg, "Warning", MessageBoxButton.OK, MessageBoxImage.Warning);
                validateButton.IsEnabled = true;
                return; 
            }
            org = orgManager.FindFirst(); 
            // The comparison ignores case. The organization name is trimmed but LIC_CUSTOMER is
            // not.
            string orgName = org.Name.ToLower().Trim(); 
            if (!Util.LicenseQuoteIt.LIC_CUSTOMER.ToLower().Equals(orgName))
            {
                MessageBox.Show(LorraniaGUILanguage.GetGUIText("License", "CompanyMismatchedErrorMessage"), "Warning", MessageBoxButton.OK, MessageBoxImage.Warning);
                validateButton.IsEnabled = true;
                return; 
            }

            // The expiry check runs only when a connection is found; offline, a key that passes
            // the customer check is saved without it.
            if ( MNetUtils.CheckInternetConnection() )
            {
                // A key created at 09:00 with EXP_HOURS of 48 expires at 09:00 two days later; an
                // internet time at or after that moment is rejected.
                DateTime licExpDt = Util.LicenseQuoteIt.LIC_DT_CREATED.AddHours(Util.LicenseQuoteIt.EXP_HOURS);
                DateTime internetDt = MNetUtils.GetInternetDateTime(true);
                if ((licExpDt - internetDt).TotalHours <= 0)
                {
                    MessageBox.Show(LorraniaGUILanguage.GetGUIText("License", "ExpiredErrorMessage"), "Warning", MessageBoxButton.OK, MessageBoxImage.Warning);
                    validateButton.IsEnabled = true;
                    return;
                }
            }
            #endregion

            // Save new key  
            SaveValidLicense(keyTextBox.Text.Trim());

            // Re-enabled whether or not the save succeeded, because SaveValidLicense catches its
            // own exceptions.
            validateButton.IsEnabled = true;

        }

        /// <summary>
        /// Execute saving valid licence and reloads GUI info.
        /// </summary>
        private void SaveValidLicense(string newLicKey)
        {
            // An exception from the update, the reload or the GUI setup shows the saving error.
            // The success message appears before the reload.
            try
            {
                // Save new license key
                Util.LicenseUtil.UpdateLicenseKey(Client.Util.LicenseProduct.LORRANIAQuoteIt, newLicKey);
                MessageBox.Show(LorraniaGUILanguage.GetGUIText("License", "LicenseUpdatedMessage"), "OK", MessageBoxButton.OK, MessageBoxImage.Information);
                // Reloaded so the dialog shows the new key's values.
                zalteVexData = Util.LicenseUtil.LoadZalteVexData();
                SetupGUIControls();
            }
            catch
            {
                MessageBox.Show(LorraniaGUILanguage.GetGUIText("License", "SavingLicenseErrorMessage"), "Error", MessageBoxButton.OK, MessageBoxImage.Stop);
                return;
            }
        }

       
        /// <summary>
        /// Open system browser to submit request about increasing concurrent users
        /// </summary>
        private void submitRequestButton_Click(object sender, RoutedEventArgs e)
        {
            // IntParse returns int.MinValue here for text it cannot parse.
            int increaseConcurrentUsers = MFormatUtils.IntParse(usersReqTextBox.Text);

            // Without no-limit the number must be positive. With no-limit the number is set to 0
            // and the text is not checked.
            if (noLimitCheckBox.IsChecked == false)
            {
                if (increaseConcurrentUsers == int.MinValue || increaseConcurrentUsers <= 0)
                {
                    MessageBox.Show(LorraniaGUILanguage.GetGUIText("License", "InvalidConcurrentUsersNumberErrorMessage"),  "Error", MessageBoxButton.OK, MessageBoxImage.Warning);
                    usersReqTextBox.Focus();
                    return;
                }
            }
            else
            {
                increaseConcurrentUsers = 0; 
            }

            // Answering No cancels the request before the browser opens.
            if (MessageBox.Show(LorraniaGUILanguage.GetGUIText("License", "SubmitRequestConfirmMessage"), "Confirm", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.No)
            {
                return;
            }

            org = orgManager.FindFirst();
            
            // Stays 0 when no radio is checked. If several are checked, the last one tested wins,
            // in the order Professional, Premier, Enterprise.
            int upgradeLicenseType = 0;
            if (licProfessionalRadio.IsChecked == true)
            {
                upgradeLicenseType = (int)Util.LicenseQuoteItTypes.Professional;
            }
            if (licPremierRadio.IsChecked == true)
            {
                upgradeLicenseType = (int)Util.LicenseQuoteItTypes.Premier;
            }
            if (licEnterpriseRadio.IsChecked == true)
            {
                upgradeLicenseType = (int)Util.LicenseQuoteItTypes.Enterprise;
            }

            string url = "http://licensing.example/requests/lic_request.php";
            url += "?product=MIEQUOTEIT";
            // Each value is escaped so that spaces or "&" in names cannot split or add query
            // parameters.
            url += "&company=" + EscapeUrlValue(org.Name);
            url += "&fullname=" + EscapeUrlValue(org.PrimaryContactName);
            url += "&email=" + EscapeUrlValue(org.PrimaryContactEmail);
            url += "&email2=" + EscapeUrlValue(UserContext.CurrentUser.Email);
            url += "&phone=" + EscapeUrlValue(org.Phone);
            url += "&phone2=" + EscapeUrlValue(UserContext.CurrentUser.Phone1);
            // Sends the raw text of the box, plus " NoLimit" when ticked, rather than the parsed
            // number.
            url += "&addconcurrentusers=" + EscapeUrlValue(usersReqTextBox.Text + ((noLimitCheckBox.IsChecked == true) ? " NoLimit" : "")); 
            url += "&upgradelicensetype=" + upgradeLicenseType;

            MSystemUtils.OpenURLWithDefaultBrowser(url);
        }

        /// <summary>
        /// Returns "" for null or empty input. Otherwise Uri.EscapeDataString percent-encodes
        /// reserved characters, so "A&amp;B Ltd" becomes "A%26B%20Ltd".
        /// </summary>
        private static string EscapeUrlValue(string value)
        {
            return string.IsNullOrEmpty(value) ? "" : Uri.EscapeDataString(value);
        }

        /// <summary>
        /// Close popup form
        /// </summary>
        private void okButton_Click(object sender, RoutedEventArgs e)
        {
            // Passes null arguments to the base class close handler.
            CloseButton_Click(null, null); 
        }

        private void noLimitCheckBox_Click(object sender, RoutedEventArgs e)
        {
            // The count box is disabled while no-limit is ticked, matching the submit handler,
            // which ignores it in that case.
            usersReqTextBox.IsEnabled = ((noLimitCheckBox.IsChecked == true) ? false : true); 
        }

        private void setupContactButton_Click(object sender, RoutedEventArgs e)
        {
            // Opens the company info setup popup with arguments 2 and false.
            UIManager.UIManager.ShowCompanyInfoSetupPopup(2, false);
        }

        private void clearButton_Click(object sender, RoutedEventArgs e)
        {
            // Clears only the key box; the license shown and the saved key stay unchanged.
            keyTextBox.Clear(); 
        }
    }
}
