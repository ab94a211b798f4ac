/*
 * Edits the company's organization record and, on first run or in trial mode, sends the entered
 * details to a web page in the browser. The constructor loads the first stored organization, or in
 * trial mode builds an unsaved one with a placeholder name, then works out first-run status from
 * that name. ValidateSaveData checks the four bound fields in turn. SaveData opens the browser
 * page when needed, then stores the record through SaveOrganization only outside trial mode.
 * EndSaveData marks the dialog result OK.
 */
using System;
using System.Windows.Forms;
using System.Windows;
using System.Diagnostics;
using System.IO;
using Lorrania.Client.UIManager;
using Lorrania.Services;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Resources;
using Lorrania.Client.Controls;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Code;
using CysaVio;
using PriveVik;
using System.Windows.Threading;

namespace Lorrania.Client.CommonDialogs
{
  public partial class CompanyInfoSetupPopup : LorraniaMaintenanceDialogUserControl
  {
    #region Constructors

    public CompanyInfoSetupPopup(int projectCode, bool trialVersion)
    {
      _projectCode = projectCode;
      _trialVersion = trialVersion;

      InitializeComponent();

      // In trial mode nothing is read from storage, and the placeholder name set below makes
      // IsFirstTimeRun return true.
      if (!_trialVersion)
      {
        //Load data
        Organization = _organizationManager.FindFirst();
      }
      else
      {
        Organization = new Organization();
        Organization.Name = "Company Name";
      }

      // This must follow the Organization assignment because IsFirstTimeRun reads it; a null
      // result from FindFirst gives false.
      _firstTimeRun = IsFirstTimeRun();
    }

    #endregion

    #region Declarations

    /// <summary>
    /// Field initializers run before the constructor body, so this manager is already available
    /// when the constructor calls FindFirst.
    /// </summary>
    IOrganizationManager _organizationManager = ManagerFactory.GetInstance().GetManager<IOrganizationManager>();
    int _projectCode = -1;
    bool _firstTimeRun;
    bool _trialVersion;

    #endregion

    #region Properties

    public Organization Organization
    {
      get
      {
        return WorkingData as Organization;
      }
      set
      {
        WorkingData = value;
      }
    }
    #endregion

    #region Methods

    /// <summary>
    /// True only when an organization exists and its trimmed name still equals the placeholder
    /// name.
    /// </summary>
    public bool IsFirstTimeRun()
    {
      return (Organization != null) && Organization.Name.Trim().Equals("Company Name");
    }

    protected override void SetBinding()
    {
      NameTextBox.SetBinding(System.Windows.Controls.TextBox.TextProperty, "Name");
      PhoneTextBox.SetBinding(System.Windows.Controls.TextBox.TextProperty, "Phone");
      ContactTextBox.SetBinding(System.Windows.Controls.TextBox.TextProperty, "PrimaryContactName");
      EmailTextBox.SetBinding(System.Windows.Controls.TextBox.TextProperty, "PrimaryContactEmail");
      base.SetBinding();
    }

    protected override void SetupControlsForCreateNew()
    {
      // Hidden, unlike Collapsed, keeps the group's layout space, so the dialog layout is the same
      // in both cases.
      if (_firstTimeRun || _trialVersion)
      {
          schedulingDatesGroupBox.Visibility = Visibility.Visible;
      }
      else
      {
          schedulingDatesGroupBox.Visibility = Visibility.Hidden;
      }
      NameTextBox.Focus();

      base.SetupControlsForCreateNew();
    }

    protected override Boolean ValidateSaveData()
    {
      // The checks run in the order name, phone, contact, email. The first failure warns, focuses
      // that box and stops, so each attempt shows only one message. Placeholder values count as
      // missing.
      if (Organization.Name.Length == 0 || Organization.Name.Equals("Company Name"))
      {
        UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("CompanyInfoSetup", "InvalidNameError"));
        NameTextBox.Focus();
        return false;
      }
      if (Organization.Phone.Length == 0)
      {
        UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("CompanyInfoSetup", "InvalidPhoneError"));
        PhoneTextBox.Focus();
        return false;
      }
      if (Organization.PrimaryContactName.Length == 0 || Organization.PrimaryContactName.Equals("Firstname Lastname"))
      {
        UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("CompanyInfoSetup", "InvalidContactError"));
        ContactTextBox.Focus();
        return false;
      }
      if (Organization.PrimaryContactEmail.Length == 0 || Organization.PrimaryContactEmail.Equals("contact@email.com"))
      {
        UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("CompanyInfoSetup", "InvalidEmailError"));
        EmailTextBox.Focus();
        return false;
      }

      return true;
    }

    protected override Boolean SaveData()
    {
     
        if (_firstTimeRun || _trialVersion)
        {
            // Each value is escaped, so spaces or ampersands in, say, a company name cannot split
            // the query, and null values become empty parameters.
            String url = "http://vendor-web.example/company_setup.php";
            url += "?name=" + Uri.EscapeDataString(Organization.Name ?? String.Empty);
            url += "&phone=" + Uri.EscapeDataString(Organization.Phone ?? String.Empty);
            url += "&contact=" + Uri.EscapeDataString(Organization.PrimaryContactName ?? String.Empty);
            url += "&email=" + Uri.EscapeDataString(Organization.PrimaryContactEmail ?? String.Empty);
            url += "&project=" + Uri.EscapeDataString(ProjectCode.GetProjectName(_projectCode) ?? String.Empty);
            MSystemUtils.OpenURLWithDefaultBrowser(url);
        }

        // This short-circuits: in trial mode it returns true without calling SaveOrganization, so
        // nothing is stored.
        return _trialVersion || SaveOrganization();
    }

    private Boolean SaveOrganization()
    {
      // A null Organization returns false, while a null manager skips the save and still returns
      // true.
      if (Organization != null)
      {
        if (_organizationManager != null)
        {
          try
          {
            Organization.IsChanged = true;
            _organizationManager.Save(Organization);
          }
          catch (Exception e)
          {
            UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common",
                                                                              "UnableSaveDataErrorDialogMessage",
                                                                              e.ToString()));
            // After the exception text is shown, IsProcessing is reset before false is returned.
            base.IsProcessing = false;
            return false;
          }
        }

        return true;
      }

      return false;
    }

    protected override void EndSaveData()
    {
      // The OK result is set before the base EndSaveData runs.
      DialogResult = System.Windows.Forms.DialogResult.OK;
      //Call base
      base.EndSaveData();
    }
    #endregion

    #region Event Handlers

    private void HelpButton_Click(object sender, RoutedEventArgs e)
    {
        // The help PDF is looked up beside the entry assembly's executable. A missing file shows
        // an error and returns before Process.Start is reached.
        String path = Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location) + "\\First time Company Setup Help.pdf";
        if (!File.Exists(path))
        {
            System.Windows.MessageBox.Show("Help file not found!", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            return;
        }

        System.Diagnostics.Process.Start(path);
    }
    #endregion
  }
}
