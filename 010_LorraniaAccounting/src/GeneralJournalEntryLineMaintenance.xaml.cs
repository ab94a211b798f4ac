/*
 * Edits one line of a general journal entry in a dialog: the line comes in through the
 * constructor, is bound to the account, debit, credit, memo and billable controls, and is checked
 * before save. Initialize gets the line manager and the cross-division item setting, and
 * LoadControlsData fills the account picker from the cached accounts of the current division. The
 * overrides plug into the base dialog's steps for creating or fetching data, binding, enabling
 * controls, validating and saving. SaveData only adds to the caller's activity log and clears the
 * edit flag. The employee-or-party choice is kept outside data binding, so the search handlers
 * write the line and its name box directly.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Documents;
using DevComponents.WpfRibbon;
using Lorrania.Accounting.Util;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Client;
using Lorrania.Client.Controls;
using Lorrania.Client.Log;
using Lorrania.Client.Report;
using Lorrania.Client.Util;
using Lorrania.Client.UIManager;
using Lorrania.Controls;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.Accounting.Service;

namespace Lorrania.Accounting
{
    /// <summary>
    /// GeneralJournalEntryLineMaintenance.xaml 的交互逻辑
    /// </summary>
    public partial class GeneralJournalEntryLineMaintenance : LorraniaMaintenanceDialogUserControl
    {

        #region Protected and Private Properties

        /// <summary>
        /// GeneralJournalEntryLine
        /// </summary>
        private GeneralJournalEntryLine GeneralJournalEntryLine
        {
            // Returns null when WorkingData holds anything other than a journal entry line, so the
            // members below that dereference it rely on a line being loaded.
            get { return WorkingData as GeneralJournalEntryLine; }
            set { WorkingData = value; }
        }

        #endregion
        #region Private Variables

       /// <summary>
       /// Set in Initialize; GetData skips the lookup by Id while this is still null.
       /// </summary>
       private IGeneralJournalEntryLineManager _generalJournalEntryLineManager = null;

       /// <summary>
       /// Parent entry of the line; SetControlsStatus reads its status code for existing lines, so
       /// it must be non-null when an existing line is opened.
       /// </summary>
       private GeneralJournalEntry _generalJournalEntry = null;
       /// <summary>
       /// Mode passed in by the caller; SetupControlsForCreateNew switches it to Create, and
       /// SetControlsStatus locks existing lines when it is View.
       /// </summary>
       private FileMode _mode;


       GeneralJournalEntryPermissions _generalJournalEntryPermissions;
       /// <summary>
       /// Holds the caller's list object, so entries added in SaveData show up in the caller's
       /// list; the ref parameter is only read here, so if the caller later assigns a new list to
       /// its variable, this field keeps the old one.
       /// </summary>
       List<ActivityLog> _activityLogs;


        #endregion


        #region Construction and Destruction


        /// <summary>
        /// Basic Constructure
        /// </summary>
        public GeneralJournalEntryLineMaintenance(GeneralJournalEntryLine currentGeneralJournalEntryLine, GeneralJournalEntry currentGeneralJournalEntry, FileMode mode,
            GeneralJournalEntryPermissions permissions,ref List<ActivityLog> activityLogs)
        {
            // The line being edited goes to the base dialog through EditData before the XAML
            // controls are created.
            EditData = currentGeneralJournalEntryLine;;

            _generalJournalEntry = currentGeneralJournalEntry;
            _mode = mode;

            _generalJournalEntryPermissions = permissions;
            _activityLogs = activityLogs;



            InitializeComponent();

        }


        #endregion


        #region Public Methods
        /// <summary>
        /// Initialize
        /// </summary>
        public override void Initialize()
        {
            // Must run before GetData, which needs the manager to reload existing lines by Id.
            _generalJournalEntryLineManager = ManagerFactory.GetInstance().GetManager<IGeneralJournalEntryLineManager>();

            // Items span all divisions only when the current division has parameters and their
            // ShowAllItemsAcrossDivisions flag is true; missing parameters fall back to false.
            if (UserContext.CurrentDivision.DivisionParameter != null && UserContext.CurrentDivision.DivisionParameter.ShowAllItemsAcrossDivisions == true)
            {
                ItemIncludeAllDivisions = true;
            }
            else
            {
                ItemIncludeAllDivisions = false;
            }

            base.Initialize();
        }


        #endregion

        #region Protected and Private Methods

        /// <summary>
        /// Load controls data from database
        /// </summary>
        protected override void LoadControlsData()
        {
            // Account choices are loaded before the base class goes on loading the remaining
            // control data.
            LoadAccountComboBoxData();


            base.LoadControlsData();
        }

        /// <summary>
        /// LoadAccountComboBoxData
        /// </summary>
        private void LoadAccountComboBoxData()
        {
            // IsProcessing stays true while the combo box is filled and set up, and is reset
            // afterwards.
            IsProcessing = true;

            // Fills the picker only from the cached general ledger accounts of the current
            // division.
            GenericUtil<GeneralLedgerAccount>.LoadComboBoxCachedData(CachedData.GeneralLedgerAccountFromCurrentDivisionList, accountComboBox);

            SetupAccountComboBoxDataComboBox();



            IsProcessing = false;
        }

        /// <summary>
        /// SetupAccountComboBoxDataComboBox
        /// </summary>
        private void SetupAccountComboBoxDataComboBox()
        {
            // The closed combo box shows the combined number and description, while the drop-down
            // grid shows them as two separate columns.
            accountComboBox.DisplayMemberPath = "AccountNumberAndDescription";

            // Clearing first keeps repeated calls from stacking duplicate columns.
            accountComboBox.Columns.Clear();

            // Insertion index: Account Number goes to position 0 and Description to position 1.
            int i = 0;

            // Account Number
            LorraniaDataGridTextColumn AccountNumberLorraniaDataGridTextColumn = new LorraniaDataGridTextColumn();
            AccountNumberLorraniaDataGridTextColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "AccountNumber"));
            AccountNumberLorraniaDataGridTextColumn.ColumnMode = ColumnMode.Small;
            AccountNumberLorraniaDataGridTextColumn.Binding = new System.Windows.Data.Binding("AccountNumber");
            AccountNumberLorraniaDataGridTextColumn.Width = System.Windows.Controls.DataGridLength.Auto;
            accountComboBox.Columns.Insert(i, AccountNumberLorraniaDataGridTextColumn);
            i++;

            // Description
            LorraniaDataGridTextColumn DescriptionLorraniaDataGridTextColumnDescriptionLorraniaDataGridTextColumn = new LorraniaDataGridTextColumn();
            DescriptionLorraniaDataGridTextColumnDescriptionLorraniaDataGridTextColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Description"));
            DescriptionLorraniaDataGridTextColumnDescriptionLorraniaDataGridTextColumn.ColumnMode = ColumnMode.Small;
            DescriptionLorraniaDataGridTextColumnDescriptionLorraniaDataGridTextColumn.Binding = new System.Windows.Data.Binding("Description");
            DescriptionLorraniaDataGridTextColumnDescriptionLorraniaDataGridTextColumn.Width = System.Windows.Controls.DataGridLength.Auto;
            accountComboBox.Columns.Insert(i, DescriptionLorraniaDataGridTextColumnDescriptionLorraniaDataGridTextColumn);
            i++;




            // Drop-down rows are listed by account number in ascending order.
            accountComboBox.Sort("AccountNumber", System.ComponentModel.ListSortDirection.Ascending);
        }



        /// <summary>
        /// Create new general journal entry line
        /// </summary>
        protected override void CreateData()
        {
            // New lines start from the defaults supplied by AccountingParameter.
            GeneralJournalEntryLine = AccountingParameter.CreateGeneralJournalEntryLine();
        }

        /// <summary>
        /// 绑定数据
        /// </summary>
        protected override void SetBinding()
        {
            // 账户
            accountComboBox.SetBinding(LorraniaMultiColumnComboBox.SelectedItemProperty, "GeneralLedgerAccount");

            // Debit and credit are bound separately; the LostFocus handlers below keep at most one
            // of them filled.
            debitAmountTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "DebitAmount");

            creditAmountTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "CreditAmount");

            memoTextBox.SetBinding(LorraniaTextBox.TextProperty, "Memo");

            // The employee check box is set once from the data, not bound: it is checked when the
            // line already has a user.
            if (GeneralJournalEntryLine.User != null)
            {
                forEmployeeCheckBox.IsChecked = true;
            }
            else
            {
                forEmployeeCheckBox.IsChecked = false;
            }


            // One-time copy of the name; the search handlers refresh this text themselves after
            // they change the line.
            partyTextBox.Text = GeneralJournalEntryLine.Name;

            // billableCheckBox
            billableCheckBox.SetBinding(LorraniaCheckBox.IsCheckedProperty, "Billable");
        }


        /// <summary>
        /// Setup Controls Status
        /// </summary>
        protected override void SetControlsStatus()
        {
            // New lines are always fully editable, whatever the mode or the entry's status.
            if (GeneralJournalEntryLine.IsNew)
            {
                accountComboBox.IsEnabled = true;

                debitAmountTextBox.IsEnabled = true;

                creditAmountTextBox.IsEnabled = true;

                memoTextBox.IsEnabled = true;

                forEmployeeCheckBox.IsEnabled = true;

                searchPartyButton.IsEnabled = true;

                billableCheckBox.IsEnabled = true;

            }
            else
            {
                // Existing lines become read-only in View mode or when the parent entry's status
                // code is "003"; this dereferences _generalJournalEntry and its status.
                if (_mode == FileMode.View || _generalJournalEntry.GeneralJournalEntryStatus.Code == "003")
                {
                    accountComboBox.IsEnabled = false;

                    debitAmountTextBox.IsEnabled = false;

                    creditAmountTextBox.IsEnabled = false;

                    memoTextBox.IsEnabled = false;

                    forEmployeeCheckBox.IsEnabled = false;

                    searchPartyButton.IsEnabled = false;

                    billableCheckBox.IsEnabled = false;

                }
                else
                {
                    // Otherwise the same seven controls are enabled, as for a new line.
                    accountComboBox.IsEnabled = true;

                    debitAmountTextBox.IsEnabled = true;

                    creditAmountTextBox.IsEnabled = true;

                    memoTextBox.IsEnabled = true;

                    forEmployeeCheckBox.IsEnabled = true;

                    searchPartyButton.IsEnabled = true;

                    billableCheckBox.IsEnabled = true;
                }

           }



        }

        /// <summary>
        /// Setup Controls Status for Main Buttons
        /// </summary>
        protected override void SetMainButtonsStatus()
        {
            // Reset is enabled only while IsEdit is true.
            if (IsEdit)
            {
                resetButton.IsEnabled = true;
            }
            else
            {
                resetButton.IsEnabled = false;
            }
        }

        /// <summary>
        /// Setup Controls For Create New
        /// </summary>
        protected override void SetupControlsForCreateNew()
        {
            IsProcessing = true;
            // From here on the dialog is in Create mode, so the View-mode lock in
            // SetControlsStatus no longer applies.
            _mode = FileMode.Create;

            IsProcessing = false;
            base.SetupControlsForCreateNew();
        }

        /// <summary>
        /// Get the data need to update
        /// </summary>
        /// <param name="existData">Base Data In Updating</param>
        /// <returns>Data After Update</returns>
        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            // Stays null, and is returned as null, when existData is not a journal entry line or
            // the manager has not been set.
            BusinessEntityBase businessEntityBase = null;

            GeneralJournalEntryLine editGeneralJournalEntryLine = existData as GeneralJournalEntryLine;
            if (editGeneralJournalEntryLine != null)
            {
                // A new line is copied with its children into a fresh instance instead of being
                // looked up by Id.
                if (editGeneralJournalEntryLine.IsNew)
                {
                    GeneralJournalEntryLine newGeneralJournalEntryLine = new GeneralJournalEntryLine();
                    newGeneralJournalEntryLine.CopyIncludeChildrenFrom(editGeneralJournalEntryLine);

                    businessEntityBase = newGeneralJournalEntryLine;
                }
                else
                {
                    // Existing lines are reloaded through the manager by their Id.
                    if (_generalJournalEntryLineManager != null)
                    {
                        GeneralJournalEntryLine generalJournalEntryLine = _generalJournalEntryLineManager.FindById(editGeneralJournalEntryLine.Id);

                        businessEntityBase = generalJournalEntryLine;
                    }
                }
            }

            return businessEntityBase;
        }

        /// <summary>
        /// Setup Controls For Open Exist
        /// </summary>
        protected override void SetupControlsForOpenExist()
        {
            IsProcessing = true;

            IsProcessing = false;


            base.SetupControlsForOpenExist();
        }

        /// <summary>
        /// Validate the saved data
        /// </summary>
        /// <returns>Is Valid Data</returns>
        protected override bool ValidateSaveData()
        {
            // An account is required; on failure a warning is shown, focus moves to the account
            // picker and the save stops.
            if (GeneralJournalEntryLine.Account == null)
            {
                // 账户不能为空
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("GeneralJournalEntryLineMaintenance", "InvalidAccountValidationDialogMessage"));
                accountComboBox.Focus();

                return false;
            }

            // Fails only when both amounts are null: debit 100 with credit null passes, and zero
            // counts as entered because only null is checked.
            if (GeneralJournalEntryLine.DebitAmount == null && GeneralJournalEntryLine.CreditAmount == null)
            {
                // 借方金额或贷方金额不能同时为空
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("GeneralJournalEntryLineMaintenance", "NoDebitAmountAndCreditAmountValidationDialogMessage"));
                debitAmountTextBox.Focus();

                return false;
            }



            return true;
        }

        /// <summary>
        /// Excutu save operation
        /// </summary>
        /// <returns>Save Result</returns>
        protected override bool SaveData()
        {
            // Only new lines add a creation entry to the shared activity log; edits to existing
            // lines add nothing here.
            if (GeneralJournalEntryLine.IsNew)
            {
                _activityLogs.Add(LogActivity.CreatedBasicLog("107",string.Empty,string.Empty,string.Empty));
            }

            // Clearing IsEdit and returning true is all that follows; nothing is written through
            // the line manager in this method.
            IsEdit = false;

            return true;
        }        

        /// <summary>
        /// DebitAmountTextBox_LostFocus
        /// </summary>
        private void DebitAmountTextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            // Leaving the debit box with a value clears credit: with credit 50, entering debit 20
            // leaves debit 20 and credit null. An empty debit leaves credit untouched.
            if(GeneralJournalEntryLine.DebitAmount != null)
            {
                if(GeneralJournalEntryLine.CreditAmount != null)
                {
                    GeneralJournalEntryLine.CreditAmount = null;
                }
            }
        }

        /// <summary>
        /// CreditAmountTextBox_LostFocus
        /// </summary>
        private void CreditAmountTextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            // Same rule as the debit handler with the sides swapped: a filled credit clears any
            // debit.
            if (GeneralJournalEntryLine.CreditAmount != null)
            {
                if (GeneralJournalEntryLine.DebitAmount != null)
                {
                    GeneralJournalEntryLine.DebitAmount = null;
                }
            }
        }


        #endregion

        #region Private Events


        /// <summary>
        /// Search Employee or Party
        /// </summary>
        private void SearchPartyButton_Click(object sender, RoutedEventArgs e)
        {
            // The employee check box picks the search dialog; a null IsChecked counts as unchecked
            // and opens the party search.
            if (forEmployeeCheckBox.IsChecked == true)
            {
                SearchUser();
            }
            else
            {
                SearchParty();
            }

        }

        /// <summary>
        /// SearchUser
        /// </summary>
        private void SearchUser()
        {
            Department department = null;
            // Starting search settings and the result slot are passed by ref, so the dialog can
            // return the chosen user along with its search settings.
            int userDivisionSearchIndex = 0;
            int userStatusSearchIndex = 0;
            string searchText = string.Empty;
            User user = null;
            UIManager.UIManager.ShowUserAdvanceSearchDialog(ref department, ref userDivisionSearchIndex, ref userStatusSearchIndex, ref searchText, ref user);

            // With no user chosen the line stays unchanged.
            if (user != null)
            {
                IsProcessing = true;

                // Party is cleared before the user is set, so afterwards the line holds the user
                // and no party.
                GeneralJournalEntryLine.Party = null;
                GeneralJournalEntryLine.User = user;

                partyTextBox.Text = GeneralJournalEntryLine.Name;

                IsProcessing = false;
                // Called after IsProcessing is reset, to report a change that was made outside
                // data binding.
                ChangeEditStatus();
            }
        }

        /// <summary>
        /// SearchParty
        /// </summary>
        private void SearchParty()
        {
            // Starting search settings passed by ref to the party dialog, which can change them
            // along with the chosen party.
            int partyDivisionSearchIndex = 1;
            int partyTypeSearchIndex = 0;
            int statusSearchIndex = 0;
            string searchText = string.Empty;
            Party party = null;

            UIManager.UIManager.ShowPartyAdvanceSearchDialog(ref partyDivisionSearchIndex, ref partyTypeSearchIndex, ref statusSearchIndex, ref searchText, null, false, ref party, PartySearchEnum.First, false);
            if (party != null)
            {
                IsProcessing = true;

                // User is cleared before the party is set, the reverse of SearchUser, and the name
                // box is then refreshed from the line.
                GeneralJournalEntryLine.User = null;
                GeneralJournalEntryLine.Party = party;

                partyTextBox.Text = GeneralJournalEntryLine.Name;
                IsProcessing = false;
                ChangeEditStatus();
            }
        }


        #endregion


    }
}
