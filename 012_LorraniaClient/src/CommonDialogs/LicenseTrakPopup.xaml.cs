/*
 * Shows the current licence state in a dialog, checks a pasted licence key and stores it, and
 * opens a browser with a pre-filled upgrade request. On load it checks the concurrent-user status
 * and the ZalteVexData, then fills the controls from LicenseTrak's static values and caches the
 * organization manager. Validation runs in a fixed order: load the key into LicenseTrak, compare
 * the customer name, check expiry, then save. After a successful save, SetupGUIControls runs again
 * so the displayed limits match the new licence.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Lorrania.Client.Controls;
using Lorrania.BusinessObjects;
using Lorrania.Client.Util;
using Lorrania.Services;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Client.UIManager;

namespace Lorrania.Client.CommonDialogs
{
    /// <summary>
    /// Interaction logic for LicenseTrakPopup.xaml
    /// </summary>
    public partial class LicenseTrakPopup : LorraniaMaintenanceDialogUserControl
    {
        /// <summary>
        /// Loaded when the dialog opens and loaded again after each successful save.
        /// </summary>
        private ZalteVexData zalteVexData;
        /// <summary>
        /// Assigned only in the Loaded handler, and only once every check there passes; the click
        /// handlers rely on it being set.
        /// </summary>
        private IOrganizationManager orgManager;
        /// <summary>
        /// Fetched again right before each use, so the cached value is never the one compared or
        /// sent.
        /// </summary>
        private Lorrania.BusinessObjects.Organization org;

        public LicenseTrakPopup()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The order matters: the user and data checks come before SetupGUIControls, and the
        /// manager is fetched last, so a dialog closed early never reads licence values or gets a
        /// manager.
        /// </summary>
        private void LicenseTrakPopupUserControl_Loaded(object sender, RoutedEventArgs e)
        {
            if (LicenseUtil.CheckConcurrentUserStatus(UserContext.CurrentUser.Id) != LicenseFuncResult.NoError)
            {
                MessageBox.Show(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("License", "ConcurrentUserStatusNotFoundErrorMessage"), "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                Application.Current.Shutdown();
            }

            zalteVexData = LicenseUtil.LoadZalteVexData();
            if (zalteVexData == null || zalteVexData.KT == null)
            {
                MessageBox.Show(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("License", "ZalteVexDataIsEmptyErrorMessage"), "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                CloseWindow();
                return;
            }

            if (zalteVexData.KT.Length < 50)
            {
                MessageBox.Show(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("License", "InvalidLicenseDataErrorMessage"), "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                CloseWindow();
                return;
            }

            SetupGUIControls();

            orgManager = ManagerFactory.GetInstance().GetManager<IOrganizationManager>();
            org = orgManager.FindFirst();
        }

        private void SetupGUIControls()
        {
            // Reloads the stored licence first, because every LIC_TRAK_* value read below comes
            // from LicenseTrak's static state.
            LicenseTrak.ReloadTrakLicense();

            // The user count is shown against the licensed limit only when that limit is positive:
            // 3 users with a limit of 10 give "3 / 10", and with a limit of 0 just "3".
            usersTextBox.Text = LicenseUtil.GetConcurrentUsersNumber().ToString() + ((LicenseTrak.LIC_TRAK_CONCURRENT_USERS > 0) ? " / " + LicenseTrak.LIC_TRAK_CONCURRENT_USERS.ToString() : "");
            licenseTypeTextBox.Text = ((LicenseTrakTypes)LicenseTrak.LIC_TRAK_TYPE).ToString();

            // All upgrade options are enabled again first, because this method reruns after a
            // save; otherwise options disabled for the previous licence type would stay disabled.
            licProfessionalRadio.IsEnabled = licPremierRadio.IsEnabled = licEnterpriseRadio.IsEnabled = true;

            // Items
            int itemsLimit = LicenseTrak.GetItemLimit(LicenseTrak.LIC_TRAK_TYPE);
            Lorrania.Services.Maintenance.Service.IItemManager itemManager = ManagerFactory.GetInstance().GetManager<Lorrania.Services.Maintenance.Service.IItemManager>();
            int itemsCount = itemManager.CountAll();
            // int.MaxValue as the limit means no cap, and the NoLimit text is appended straight
            // after the count; otherwise the result looks like "120 / 500".
            itemsTextBox.Text = itemsCount + ((itemsLimit == int.MaxValue) ? Lorrania.Resources.LorraniaGUILanguage.GetGUIText("License", "NoLimit") : " / " + itemsLimit);

            // Type 1 disables Professional, type 2 disables Professional and Premier, type 3
            // disables all three, and any other type leaves them all enabled.
            switch (LicenseTrak.LIC_TRAK_TYPE)
            {
                case 1:
                    licProfessionalRadio.IsEnabled = false;
                    break;

                case 2:
                    licProfessionalRadio.IsEnabled = licPremierRadio.IsEnabled = false;
                    break;

                case 3:
                    licProfessionalRadio.IsEnabled = licPremierRadio.IsEnabled = licEnterpriseRadio.IsEnabled = false;
                    break;

                default:
                    break;
            }

            // Kiosk
            if (LicenseTrak.LIC_TRAK_KIOSK > 0)
            {
                // A licence that already includes the kiosk shows it checked and locked, so it
                // cannot be unticked.
                LorraniaKioskCheckBox.IsChecked = true;
                LorraniaKioskCheckBox.IsEnabled = false;
            }

            // Clearing the key here also empties the box after a successful save.
            keyTextBox.Clear();
        }

        private void validateButton_Click(object sender, RoutedEventArgs e)
        {
            if (keyTextBox.Text.Trim().Length == 0)
            {
                MessageBox.Show(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("License", "LicenseKeyEmpty"), "Warning", MessageBoxButton.OK, MessageBoxImage.Warning);
                keyTextBox.Focus();
                return;
            }

            // The button stays disabled during validation, and each exit path below enables it
            // again.
            validateButton.IsEnabled = false;

            //1. decrypt the license key (save to singleton object)
            //2. validate the license key - data-integrity as well as content
            //3. save/update to the database

            string message = "";
            // An empty returned string means the key loaded; any other text is the reason it
            // failed and is shown as is.
            message = LicenseTrak.LoadLicenseKey(keyTextBox.Text.Trim());
            if (message.Length > 0)
            {
                MessageBox.Show(message, "Warning", MessageBoxButton.OK, MessageBoxImage.Warning);
                validateButton.IsEnabled = true;
                return;
            }

            //--check company -----------------------------------
            org = orgManager.FindFirst();

            // Only the database name is trimmed. The licence's customer name is just lowercased,
            // so "ACME" in the licence matches "Acme " in the database.
            string companyNameInDB = org.Name.ToLower().Trim();
            if (!LicenseTrak.LIC_CUSTOMER.ToLower().Equals(companyNameInDB))
            {
                MessageBox.Show(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("License", "CompanyMismatchedErrorMessage"), "Warning", MessageBoxButton.OK, MessageBoxImage.Warning);
                validateButton.IsEnabled = true;
                return;
            }

            // check license expiry date - against internet time when connected, otherwise against the local clock
            {
                // The expiry moment is the creation time plus EXP_HOURS. A licence created at
                // 10:00 with 48 hours expires at 10:00 two days later.
                DateTime expireDT = LicenseTrak.LIC_DT_CREATED.AddHours(LicenseTrak.EXP_HOURS);
                DateTime serverDT = PriveVik.MNetUtils.CheckInternetConnection() ? PriveVik.MNetUtils.GetInternetDateTime(true) : DateTime.Now;

                // Zero or negative remaining hours reject the key. At exactly 48 hours the value
                // is 0 and rejected; at 47.5 it is 0.5 and accepted.
                if ((expireDT - serverDT).TotalHours <= 0)
                {
                    MessageBox.Show(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("License", "ExpiredErrorMessage"), "Warning", MessageBoxButton.OK, MessageBoxImage.Warning);
                    validateButton.IsEnabled = true;
                    return;
                }
            }

            //--save valid license ---------------------------------
            SaveValidLicense(keyTextBox.Text.Trim());
            validateButton.IsEnabled = true;
        }

        /// <summary>
        /// Stores the key for the DrameTec product, then reloads the data and refreshes the
        /// controls. Any exception shows the saving error and leaves the controls as they were.
        /// </summary>
        private void SaveValidLicense(String newLicKey)
        {
            try
            {
                LicenseUtil.UpdateLicenseKey(LicenseProduct.DrameTec, newLicKey);
                MessageBox.Show(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("License", "LicenseUpdatedMessage"), "OK", MessageBoxButton.OK, MessageBoxImage.Information);

                zalteVexData = LicenseUtil.LoadZalteVexData();
                SetupGUIControls();
            }
            catch
            {
                MessageBox.Show(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("License", "SavingLicenseErrorMessage"), "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private static string UrlValue(string value)
        {
            // A null value becomes an empty string, and anything else is percent-escaped, so "A&B
            // Co" becomes "A%26B%20Co" and cannot split the query string.
            return value == null ? "" : Uri.EscapeDataString(value);
        }

        private void submitRequestButton_Click(object sender, RoutedEventArgs e)
        {
            // int.MinValue is the value checked below as the result for text that cannot be
            // parsed.
            int concurrentUsers = PriveVik.MFormatUtils.IntParse(usersReqTextBox.Text);
            if (noLimitCheckBox.IsChecked == false)
            {
                // When No Limit is unticked, the field must hold a positive whole number: "0",
                // "-2" and "abc" are all rejected.
                if (concurrentUsers == int.MinValue || concurrentUsers <= 0)
                {
                    MessageBox.Show(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("License", "InvalidConcurrentUsersNumberErrorMessage"), "Error", MessageBoxButton.OK, MessageBoxImage.Warning);
                    usersReqTextBox.Focus();
                    return;
                }
            }
            else
            {
                concurrentUsers = 0; // No Limit
            }

            if (MessageBox.Show(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("License", "SubmitRequestConfirmMessage"), "Confirm", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.No)
                return;

            //--submit-------------------------------

            org = orgManager.FindFirst();

            // 0 is sent when no option is checked. Premier maps to 1, Professional to 2 and
            // Enterprise to 3, and a later check overrides an earlier one.
            int licenseType = 0;
            if (licProfessionalRadio.IsChecked == true)
                licenseType = 2;
            if (licPremierRadio.IsChecked == true)
                licenseType = 1;
            if (licEnterpriseRadio.IsChecked == true)
                licenseType = 3;


            string reqURL = "http://licensing.example/lic_request.php";
            reqURL = reqURL + "?product=DRAMETEC";
            reqURL = reqURL + "&company=" + UrlValue(org.Name);
            reqURL = reqURL + "&fullname=" + UrlValue(org.PrimaryContactName);
            reqURL = reqURL + "&email=" + UrlValue(org.PrimaryContactEmail);
            reqURL = reqURL + "&email2=" + UrlValue(UserContext.CurrentUser.Email);
            reqURL = reqURL + "&phone=" + UrlValue(org.Phone);
            reqURL = reqURL + "&phone2=" + UrlValue(UserContext.CurrentUser.Phone1);
            // The raw text is sent with " NoLimit" appended when that box is ticked, so "5"
            // becomes "5%20NoLimit".
            reqURL = reqURL + "&addconcurrentusers=" + UrlValue(usersReqTextBox.Text + (noLimitCheckBox.IsChecked == true ? " NoLimit" : ""));
            reqURL = reqURL + "&upgradelicensetype=" + licenseType;
            // The bool is written as "True" or "False".
            reqURL = reqURL + "&kiosk=" + LorraniaKioskCheckBox.IsChecked.Value;

            PriveVik.MSystemUtils.OpenURLWithDefaultBrowser(reqURL);
        }

        private void okButton_Click(object sender, RoutedEventArgs e)
        {
            // Reuses the base class's close handler, passing null for sender and arguments.
            CloseButton_Click(null, null);
        }

        private void noLimitCheckBox_Click(object sender, RoutedEventArgs e)
        {
            // The count field is disabled while No Limit is ticked and enabled again when it is
            // unticked.
            usersReqTextBox.IsEnabled = noLimitCheckBox.IsChecked != true;
        }

        private void setupContactButton_Click(object sender, RoutedEventArgs e)
        {
            // Opens the company info setup popup, whose name and contact details the request URL
            // is built from.
            UIManager.UIManager.ShowCompanyInfoSetupPopup(1, false);
        }

        private void clearButton_Click(object sender, RoutedEventArgs e)
        {
            keyTextBox.Clear();
        }

    }
}
