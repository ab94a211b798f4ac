/*
 * Shows the current maintenance license usage, validates and saves a new maintenance license key,
 * and builds a browser request for more capacity or modules. When the control loads, it checks the
 * concurrent-user status and the stored license data, then fills the controls and caches the
 * organization manager. The validate handler relies on that manager, and so do the submit handler
 * and the fields it sets. A successful save reloads the license data and refills the controls
 * through the same setup method the load handler uses.
 */
#region Using Directives

using System;
using System.Linq;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Threading;
using System.Collections.Generic;

using PriveVik;

using Lorrania.Resources;
using Lorrania.BusinessObjects;
using Lorrania.Services;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Client.Controls;
using Lorrania.Client.Util;

#endregion Using Directives

namespace Lorrania.Client.CommonDialogs
{
	public partial class LicenseMaintenancePopup : LorraniaMaintenanceDialogUserControl
	{
		#region Declaration

		/// <summary>
		/// Used by the validate handler to reload the current user before checking a key.
		/// </summary>
		IUserManager userManager = ManagerFactory.GetInstance().GetManager <IUserManager> ();
		/// <summary>
		/// Set on load and again after every successful save; the load handler checks it before any
		/// controls are filled.
		/// </summary>
		ZalteVexData zalteVexData;
		/// <summary>
		/// Only assigned on load when the license data passes both checks, so the validate and
		/// submit handlers depend on that path having run.
		/// </summary>
		IOrganizationManager orgManager;
		Organization org;

		#endregion

		#region Constructor

		public LicenseMaintenancePopup ()
		{
			InitializeComponent ();
		}

		#endregion Constructor

		#region EventHandler
		private void LicenseMaintenancePopupUserControl_Loaded (object sender, RoutedEventArgs e)
		{
			// Any status other than zero is treated as failure and asks the application to shut
			// down.
			int concurrentUserStatus = (int)Lorrania.Client.Util.LicenseUtil.CheckConcurrentUserStatus(UserContext.CurrentUser.Id);
			if (concurrentUserStatus != 0)
			{
				MessageBox.Show ("Concurrent user status not found! \nPlease restart the program.", "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
				Application.Current.Shutdown ();
				
			}

			zalteVexData = LicenseUtil.LoadZalteVexData ();
			// Missing data, or data without a KT value, closes the dialog before any control is
			// filled.
			if (zalteVexData == null || zalteVexData.KT == null)
			{
				MessageBox.Show (LorraniaGUILanguage.GetGUIText ("License", "ZalteVexDataIsEmptyErrorMessage"), "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
				this.CloseWindow ();
			}
			else
			{
				// A KT value shorter than 50 characters is rejected the same way as missing data.
				if (zalteVexData.KT.Length < 50)
				{
					MessageBox.Show (LorraniaGUILanguage.GetGUIText ("License", "InvalidLicenseDataErrorMessage"), "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
					this.CloseWindow ();
				}
				else
				{
					SetupGUIControls ();
					orgManager = ManagerFactory.GetInstance ().GetManager <IOrganizationManager> ();

					// Get organization     
					org = orgManager.FindFirst ();
				} // if...else
			} // if...else			
		} // LicenseMaintenancePopupUserControl_Loaded ()

		#endregion
		#region Utilities

		/// <summary>
		/// Fills the usage boxes and module checkboxes from the reloaded maintenance license, then
		/// empties the key box so a saved key is not shown again.
		/// </summary>
		private void SetupGUIControls ()
		{
			// Load LIC key info
			LicenseMaintenance.ReloadMaintenanceLicense ();

			// With 3 users in use and a limit of 10 this shows "3 / 10"; a limit of 0 shows just
			// "3".
			usersTextBox.Text = LicenseUtil.GetConcurrentUsersNumber().ToString () 
				+ (LicenseMaintenance.LIC_MAINTENANCE_CONCURRENT_USERS > 0 ? " / " + LicenseMaintenance.LIC_MAINTENANCE_CONCURRENT_USERS.ToString () : "");

			int machines = LicenseMaintenance.LIC_MAINTENANCE_MACHINES;
			IMachineManager machineManager = ManagerFactory.GetInstance().GetManager<IMachineManager>();
			List <Machine> machines1 = machineManager.FindAll();
			// With 5 machines and a limit of 0, the NoLimit text follows the count directly, with
			// no separator.
			machinesTextBox.Text = machines1.Count + (machines > 0 ? " / " + machines : LorraniaGUILanguage.GetGUIText("License", "NoLimit"));

			// Modules the license already includes are checked and locked, so a request always
			// reports them as selected.
			if (LicenseMaintenance.LIC_MAINTENANCE_ADDED_INVENTORY > 0)
			{
				this.LorraniaAddItemCheckBox.IsChecked = true;
				this.LorraniaAddItemCheckBox.IsEnabled = false;
			} // if


			if (LicenseMaintenance.LIC_MAINTENANCE_ADDED_PO > 0)
			{
				this.LorraniaAddPOCheckBox.IsChecked = true;
				this.LorraniaAddPOCheckBox.IsEnabled = false;
			} // if

			if (LicenseMaintenance.LIC_MAINTENANCE_ADDED_FIXED_ASSET > 0)
			{
				this.LorraniaAddFixedAssetCheckBox.IsChecked = true;
				this.LorraniaAddFixedAssetCheckBox.IsEnabled = false;
			} // if

			if (LicenseMaintenance.LIC_MAINTENANCE_ADDED_DATA_COLLECTION > 0)
			{
				this.LorraniaAddDataCollectionCheckBox.IsChecked = true;
				this.LorraniaAddDataCollectionCheckBox.IsEnabled = false;
			} // if
			
			keyTextBox.Clear ();
		} // SetupGUIControls

		/// <summary>
		/// Rejects the key at the first failing check: empty text, a parse error, a company
		/// mismatch, or expiry. The button is re-enabled on every exit path.
		/// </summary>
		private void validateButton_Click (object sender, RoutedEventArgs e)
		{
			// reload concurrent user info
			UserContext.CurrentUser = userManager.FindById (UserContext.CurrentUser.Id);

			if (keyTextBox.Text.Trim ().Length == 0)
			{
				MessageBox.Show (LorraniaGUILanguage.GetGUIText ("License", "LicenseKeyEmpty"), "Warning", MessageBoxButton.OK, MessageBoxImage.Exclamation);
				keyTextBox.Focus ();
				return;
			}

			validateButton.IsEnabled = false;

			// Load data from key and check validation
			string errorMessage = "";
			// An empty string means the key loaded; any other text is the message shown to the
			// user.
			errorMessage = LicenseMaintenance.LoadLicenseKey (keyTextBox.Text.Trim ());
			if (errorMessage.Length > 0)
			{
				MessageBox.Show (errorMessage, "Warning", MessageBoxButton.OK, MessageBoxImage.Exclamation);
				validateButton.IsEnabled = true;
				return;
			} // if

			// The organization is re-read so the comparison uses the stored name, not the one
			// cached on load.
			org = orgManager.FindFirst ();
			// Only the organization name is trimmed; both sides are lowercased, so "Acme Ltd "
			// matches "ACME LTD".
			string companyName = org.Name.ToLower ().Trim ();
			if (!LicenseMaintenance.LIC_CUSTOMER.ToLower ().Equals (companyName))
			{
				MessageBox.Show (LorraniaGUILanguage.GetGUIText ("License", "CompanyMismatchedErrorMessage"), "Warning", MessageBoxButton.OK, MessageBoxImage.Exclamation);
				validateButton.IsEnabled = true;
				return;
			}

			// The expiry check is skipped entirely when there is no internet connection.
			if (MNetUtils.CheckInternetConnection ())
			{
				// A key created at 10:00 with 48 expiry hours expires at 10:00 two days later;
				// from that internet time on, the difference is zero or less and the key is
				// refused.
				DateTime expiredDate = LicenseMaintenance.LIC_DT_CREATED.AddHours (LicenseMaintenance.EXP_HOURS);
				DateTime curInternetDate = MNetUtils.GetInternetDateTime (true);

				if ((expiredDate - curInternetDate).TotalHours <= 0)
				{
					MessageBox.Show (LorraniaGUILanguage.GetGUIText ("License", "ExpiredErrorMessage"), "Warning", MessageBoxButton.OK, MessageBoxImage.Exclamation);
					validateButton.IsEnabled = true;
					return;
				} // if
			} // if 
			SaveValidLicense (keyTextBox.Text.Trim ());

			validateButton.IsEnabled = true;
		} // validateButton_Click ()

		/// <summary>
		/// Any exception during the update shows the save error and leaves the shown data
		/// unchanged.
		/// </summary>
		private void SaveValidLicense (string newLicKey)
		{
			try
			{
				Lorrania.Client.Util.LicenseUtil.UpdateLicenseKey (LicenseProduct.LORRANIAMaintenance, newLicKey);
				MessageBox.Show (LorraniaGUILanguage.GetGUIText ("License", "LicenseUpdatedMessage"), "OK", MessageBoxButton.OK, MessageBoxImage.Asterisk);

				// The license data and controls are reloaded so the dialog reflects the new key.
				zalteVexData = LicenseUtil.LoadZalteVexData ();
				SetupGUIControls ();
			}
			catch
			{
				MessageBox.Show (LorraniaGUILanguage.GetGUIText ("License", "SavingLicenseErrorMessage"), "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
			} // try/catch
		} // SaveValidLicense ()

		private void submitRequestButton_Click (object sender, RoutedEventArgs e)
		{
			// The parsed values only gate the request; the request itself carries the raw box
			// text.
			int user_lic_new = PriveVik.MFormatUtils.IntParse(usersReqTextBox.Text);
			if (noLimitUsersCheckBox.IsChecked == false)
			{
				// Int32.MinValue, zero and negative counts are all refused while the no-limit box
				// is unchecked.
				if (user_lic_new == Int32.MinValue || user_lic_new <= 0)
				{
					MessageBox.Show (LorraniaGUILanguage.GetGUIText ("License", "InvalidConcurrentUsersNumberErrorMessage"), "Error", MessageBoxButton.OK, MessageBoxImage.Exclamation);
					usersReqTextBox.Focus ();
					return;
				} // if
			}
			else
			{
				user_lic_new = 0;
			}

			int mach_lic_new = PriveVik.MFormatUtils.IntParse(machinesReqTextBox.Text);
			if (noLimitMachinesCheckBox.IsChecked == false)
			{
				if (mach_lic_new == Int32.MinValue || mach_lic_new <= 0)
				{
					MessageBox.Show (LorraniaGUILanguage.GetGUIText ("License", "InvalidMachinesNumberErrorMessage"), "Error", MessageBoxButton.OK, MessageBoxImage.Exclamation);
					machinesReqTextBox.Focus ();
					return;
				} // if
			}
			else
			{
				mach_lic_new = 0;
			}

			// Answering No cancels before the organization is read or the browser is opened.
			if (MessageBox.Show (LorraniaGUILanguage.GetGUIText ("License", "SubmitRequestConfirmMessage"), "Confirm", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.No)
			{
				return;
			} // if

			org = orgManager.FindFirst ();

			// Field values are appended unencoded in a fixed order: product, contact details,
			// requested counts, then module flags.
			string customerInfo = "http://license.example/request/lic_request.php";
			customerInfo += "?product=MIEMAINTENANCE";
			customerInfo += "&company=" + org.Name;
			customerInfo += "&fullname=" + org.PrimaryContactName;
			customerInfo += "&email=" + org.PrimaryContactEmail;
			customerInfo += "&email2=" + UserContext.CurrentUser.Email;
			customerInfo += "&phone=" + org.Phone;
			customerInfo += "&phone2=" + UserContext.CurrentUser.Phone1;

			// request machines
			customerInfo += "&addmachines=" + machinesReqTextBox.Text + (noLimitMachinesCheckBox.IsChecked == true ? " NoLimit" : "");
			// When no limit is checked, " NoLimit" is appended to whatever text is in the box.
			customerInfo += "&addconcurrentusers=" + usersReqTextBox.Text + (noLimitUsersCheckBox.IsChecked == true ? " NoLimit" : "");
			customerInfo += "&itemmodule=" + LorraniaAddItemCheckBox.IsChecked.Value;
			customerInfo += "&pomodule=" + LorraniaAddPOCheckBox.IsChecked.Value;
			customerInfo += "&fixedassetmodule=" + LorraniaAddFixedAssetCheckBox.IsChecked.Value;
			customerInfo += "&datacollectionmodule=" + LorraniaAddDataCollectionCheckBox.IsChecked.Value;

			MSystemUtils.OpenURLWithDefaultBrowser (customerInfo);
		} // submitRequestButton_Click ()



		#region okButton
		private void okButton_Click (object sender, RoutedEventArgs e)
		{
			// Delegates to the base dialog's close handler, which is passed null sender and
			// arguments.
			base.CloseButton_Click (null, null);
		}
		#endregion		

		private void noLimitUsersCheckBox_Click (object sender, RoutedEventArgs e)
		{
			// A no-limit request makes the typed count irrelevant, so its box is disabled.
			this.usersReqTextBox.IsEnabled = this.noLimitUsersCheckBox.IsChecked == true ? false : true;
		} // noLimitUsersCheckBox_Click ()

		private void noLimitMachinesCheckBox_Click (object sender, RoutedEventArgs e)
		{
			this.machinesReqTextBox.IsEnabled = this.noLimitMachinesCheckBox.IsChecked == true ? false : true;
		} // noLimitMachinesCheckBox_Click ()



		#region SetupContact
		void setupContactButton_Click (object sender, RoutedEventArgs e)
		{
			// Load Popup
			UIManager.UIManager.ShowCompanyInfoSetupPopup (8, false);
		}
		#endregion



		#region Clear
		/// <summary>
		/// Only empties the key box; the license data already loaded is not touched.
		/// </summary>
		private void clearButton_Click (object sender, RoutedEventArgs e)
		{
			keyTextBox.Clear ();
		}
		#endregion Clear




		#endregion
	} // LicenseMaintenancePopup
} // Lorrania.Client.CommonDialogs
