/*
 * Base class for detail controls that bind one business entity, track whether it was edited, and
 * run the save, delete, reset, close and print flows through virtual hooks that derived controls
 * override. Initialize loads data and permissions, and assigning WorkingData rebinds the control
 * and resets the button states. Every value-change handler funnels into ChangeEditStatus, which
 * marks the control edited once and enables the buttons. Save runs BeforeSaving, ClearBindings,
 * SaveData, AfterSaving and SaveMade in that order, and Delete follows a similar path. When
 * IsOutSourceSaving is set, both hand the entity to caller-supplied delegates instead. Button
 * states are always combined with the permission flags, so permissions must be loaded for them to
 * take effect.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Threading;
using System.ComponentModel;

using Lorrania.Resources;
using Lorrania.Controls;
using Lorrania.Client.UIManager;
using Lorrania.Client.Security;
using Lorrania.Controls.Utilities;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;

using LorraniaResources = Lorrania.Resources;
using Lorrania.Client.Report;

using PriveVik;
using System.Windows.Controls;
using System.Windows.Data;
using Lorrania.Services.Cache;
using Lorrania.Persistence;

namespace Lorrania.Client.Controls
{
    public class LorraniaDetailUserControl : LorraniaUserControl
    {
        #region Delegate
        public delegate void SaveCompletedDelegate(LorraniaDetailUserControl userControl);
        public delegate void DeleteCompletedDelegate(LorraniaDetailUserControl userControl);
        public delegate void CloseWindowDelegate();
        /// <summary>
        /// These delegates replace the built-in save and delete when IsOutSourceSaving is true, and
        /// the caller then owns persisting the entity.
        /// </summary>
        public delegate void OutsourceSaveDelegate(LorraniaDetailUserControl control, BusinessEntityBase bo);
        public delegate void OutsourceDeleteDelegate(LorraniaDetailUserControl control, BusinessEntityBase bo);
        public delegate void OnChangeDelegate();
        /// <summary>
        /// SaveCompletedEvent and DeleteCompletedEvent fire only after a successful save or delete.
        /// OnChangeEvent fires only on the first edit after the control was last reset, saved or
        /// deleted.
        /// </summary>
        public event SaveCompletedDelegate SaveCompletedEvent;
        public event DeleteCompletedDelegate DeleteCompletedEvent;
        public event OnChangeDelegate OnChangeEvent;
        public event CloseWindowDelegate CloseWindowEvent;
        #endregion

        private string _maintenanceModuleCode = string.Empty;
        private string _maintenaceModulePermissionCode = string.Empty;

        /// <summary>
        /// Initialize sets this when the direct parent is a window. AfterDelete then closes the
        /// window whether or not the delete failed, while AfterSaving closes it only after a
        /// successful save.
        /// </summary>
        public bool CloseAfterSave { get; set; }

        /// <summary>
        /// All three flags start true and are overwritten by LoadSecurityPermissions during
        /// Initialize, so every check passes until then.
        /// </summary>
        public bool ViewSecurity = true;
        public bool EditSecurity = true;
        public bool DeleteSecurity = true;
        /// <summary>
        /// When true, Save and Delete skip permission checks and confirmation and call the
        /// delegates below. SetMainButtonsStatus also enables Delete on a new entity in this mode.
        /// </summary>
        public bool IsOutSourceSaving;
        public OutsourceSaveDelegate OutsourceSave;
        public OutsourceDeleteDelegate OutsourceDelete;
                
        /// <summary>
        /// These buttons are created here so SetMainButtonsStatus can set their state even when a
        /// derived control assigns no buttons of its own.
        /// </summary>
        public Button BaseResetButton = new Button();
        public Button BaseSaveButton = new Button();
        public Button BaseDeleteButton = new Button();

        /// <summary>
        /// IsEdit is set by the first change and cleared by SetWorkingObject and by a successful
        /// save or delete. CheckSave prompts only while it is true.
        /// </summary>
        public bool IsEdit;
        public bool IsNew;
        /// <summary>
        /// While IsProcessing is true, ChangeEditStatus ignores value changes. ClearBindings sets
        /// it for that reason.
        /// </summary>
        public bool IsProcessing;
        private SecurityGroupModulePermission _maintenancePermission;
        /// <summary>
        /// This holds OK after a successful save or delete and None after a failed one.
        /// </summary>
        public System.Windows.Forms.DialogResult DialogResult;

        protected BusinessEntityBase _workingdata;
        protected Panel BaseModificationButtonPanel;

        public SecurityGroupModulePermission MaintenancePermission
        {
            get { return _maintenancePermission; }
            set
            {
                if (_maintenancePermission != value)
                {
                    _maintenancePermission = value;
                }
            }
        }

        /// <summary>
        /// LoadSecurityPermissions passes the module code and the permission code to
        /// Security.GetPermission, so both must be set before Initialize.
        /// </summary>
        public string MaintenanceModuleCode
        {
            get { return _maintenanceModuleCode; }
            set
            {
                if (_maintenanceModuleCode != value)
                {
                    _maintenanceModuleCode = value;
                }
            }

        }

        public string MaintenanceModulePermissionCode
        {
            get { return _maintenaceModulePermissionCode; }
            set
            {
                if (_maintenaceModulePermissionCode != value)
                {
                    _maintenaceModulePermissionCode = value;
                }
            }

        }

        /// <summary>
        /// Every assignment rebinds the whole control, even when the same object is assigned again.
        /// ResetData relies on this.
        /// </summary>
        public BusinessEntityBase WorkingData
        {
            get { return _workingdata; }
            set
            {
                _workingdata = value;
                SetWorkingObject(_workingdata);
            }
        }

        /// <summary>
        /// SetupSecurity is virtual and is called from this constructor, so an override runs before
        /// the derived class's constructor body.
        /// </summary>
        public LorraniaDetailUserControl()
        {
            SetupSecurity();
        }

        #region Initialize
        public override void Initialize()
        {
            // In the designer, the method returns before any data or permission lookups.
            if (DesignerProperties.GetIsInDesignMode(new DependencyObject()))
            {
                return;
            }
            else
            {
                base.Initialize();
                InitalizeData();
                LoadSecurityPermissions();
                // Initialize loads data first, then permissions, then sets control state. A null
                // WorkingData is passed as true, which makes the controls read-only.
                SetControlStatus(WorkingData == null);
                // The parent's exact type is compared, so a parent that is a subclass of either
                // window type leaves CloseAfterSave unchanged.
                if (this.Parent != null)
                    if (this.Parent.GetType().Equals(typeof(LorraniaWindow)) || this.Parent.GetType().Equals(typeof(Window)))
                        this.CloseAfterSave = true;
            }     
        }

        protected virtual void InitalizeData()
        {
        }

        protected virtual void LoadSecurityPermissions()
        {
            _maintenancePermission = Security.Security.GetPermission(UIManager.UIManager.CurrentUserContext.CurrentUser, UIManager.UIManager.CurrentUserContext.CurrentDivision, this.MaintenanceModuleCode, this.MaintenanceModulePermissionCode);
            // GetValueOrDefault already gives false for a null privilege, so each flag is true
            // only when the privilege is explicitly true.
            this.ViewSecurity = MaintenancePermission.AccessPrivilege.GetValueOrDefault() && MaintenancePermission.AccessPrivilege != null;
            this.EditSecurity = MaintenancePermission.ModifyPrivilege.GetValueOrDefault() && MaintenancePermission.ModifyPrivilege != null;
            this.DeleteSecurity = MaintenancePermission.DeletePrivilege.GetValueOrDefault() && MaintenancePermission.DeletePrivilege != null;
        }

        /// <summary>
        /// Each Check method shows the insufficient-privilege message and returns false when its
        /// flag is off.
        /// </summary>
        protected virtual bool CheckViewSecurity()
        {
            if (!this.ViewSecurity)
            {
                UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "InsufficientPrivilegeMessage"));
                return false;
            }
            return true;
        }

        protected virtual bool CheckEditSecurity()
        {
            if (!this.EditSecurity)
            {
                UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "InsufficientPrivilegeMessage"));
                return false;
            }
            return true;
        }

        protected virtual bool CheckDeleteSecurity()
        {
            if (!this.DeleteSecurity)
            {
                UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "InsufficientPrivilegeMessage"));
                return false;
            }
            return true;
        }
        #endregion

        #region Set Binding
        /// <summary>
        /// DataContext is taken from the field, not the parameter. The WorkingData setter assigns
        /// the field first, so the two match on that path.
        /// </summary>
        protected virtual void SetWorkingObject(BusinessEntityBase workingobject)
        {
            IsEdit = false;
            // A null entity counts as new and makes the controls read-only.
            bool newobj = (workingobject == null);

            this.DataContext = _workingdata;
            SetControlStatus(newobj);

            SetMainButtonsStatus();
            SetBinding();
        }

        protected virtual void SetControlStatus(bool readOnly)
        {
        }
        #endregion

        #region Main Buttons
        public void ShowModificationButtonPanel(bool show)
        {
            if (this.BaseModificationButtonPanel != null)
            {
                if (show)
                    this.BaseModificationButtonPanel.Visibility = Visibility.Visible;
                else
                    this.BaseModificationButtonPanel.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Unlike ShowModificationButtonPanel, this method expects BaseModificationButtonPanel to
        /// already be set.
        /// </summary>
        public void ShowDeleteButtonOnly()
        {
            this.BaseModificationButtonPanel.Visibility = Visibility.Visible;
            if (this.BaseSaveButton != null)
                this.BaseSaveButton.Visibility = Visibility.Collapsed;
            if (this.BaseResetButton != null)
                this.BaseResetButton.Visibility = Visibility.Collapsed;
            if (this.BaseDeleteButton != null)
                this.BaseDeleteButton.IsEnabled = true;
        }

        public virtual void CreateNew()
        {
        }

        /// <summary>
        /// Example: for an unedited existing entity, Save and Reset are off and Delete is on. After
        /// one edit, Save and Reset turn on. A new entity never enables Reset, and enables Delete
        /// only when outsourcing.
        /// </summary>
        protected virtual void SetMainButtonsStatus()
        {
            if (IsNew)
            {
                BaseResetButton.IsEnabled = false;

                if (!IsEdit)
                    BaseSaveButton.IsEnabled = false;
                else
                    BaseSaveButton.IsEnabled = true;

                BaseDeleteButton.IsEnabled = IsOutSourceSaving;
            }
            else
            {
                if (!IsEdit)
                {
                    BaseSaveButton.IsEnabled = false;
                    BaseResetButton.IsEnabled = false;
                }
                else
                {
                    BaseSaveButton.IsEnabled = true;
                    BaseResetButton.IsEnabled = true;
                }

                BaseDeleteButton.IsEnabled = true;
            }

            // The permission flags are applied last, so they can only disable a button and never
            // enable one.
            BaseSaveButton.IsEnabled = BaseSaveButton.IsEnabled && EditSecurity;
            BaseDeleteButton.IsEnabled = BaseDeleteButton.IsEnabled && DeleteSecurity;
        }

        #endregion

        /// <summary>
        /// Changes made while processing or while the cache is loading are not counted as edits.
        /// After the first edit, later changes do nothing here until IsEdit is cleared.
        /// </summary>
        protected virtual void ChangeEditStatus()
        {
            if (IsProcessing || Lorrania.Services.Cache.CachedData.IsLoading)
                return;

            if (!IsEdit)
            {
                if (OnChangeEvent != null)
                {
                    OnChangeEvent();
                }
                IsEdit = true;
                SetMainButtonsStatus();
            }
        }


        protected virtual void SetBinding()
        {
        }

        #region Reset, Close, and Check Save
        /// <summary>
        /// After confirmation, this rebinds the current entity object without reloading it. IsEdit
        /// and the buttons are reset.
        /// </summary>
        protected virtual void ResetData()
        {
            if (UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("Common", "ResetConfirmationMessage")))
                SetWorkingObject(WorkingData);
        }

        protected virtual void SetupSecurity()
        {
        }

        /// <summary>
        /// The parent is closed only when its exact type matches. CloseWindowEvent is raised in
        /// every case.
        /// </summary>
        public virtual void CloseWindow()
        {
            if (this.Parent != null)
            {
                if (this.Parent.GetType().Equals(typeof(LorraniaWindow)))
                {
                    LorraniaWindow w = this.Parent as LorraniaWindow;
                    w.Close();
                }
                if (this.Parent.GetType().Equals(typeof(Window)))
                {
                    Window w = this.Parent as Window;
                    w.Close();
                }
            }

            if (this.CloseWindowEvent != null)
                this.CloseWindowEvent();
        }

        /// <summary>
        /// Closing is cancelled only when the user agreed to save and the save failed. Declining,
        /// or having no edits, lets the window close.
        /// </summary>
        public void LorraniaDetailUserControl_Closing(object sender, CancelEventArgs e)
        {
            if (CheckSave() == System.Windows.Forms.DialogResult.Abort)
                e.Cancel = true;
        }
       

        #endregion

        #region Save Function
        /// <summary>
        /// Returning false here stops Save before any bindings are cleared or data is written.
        /// </summary>
        public virtual bool BeforeSaving()
        {
            return this.CheckEditSecurity();
        }

        /// <summary>
        /// Clears the selected item bindings of the combo boxes on this control.
        /// </summary>
        protected virtual void ClearBindings()
        {
            // IsProcessing keeps selection changes raised while bindings are cleared from being
            // counted as edits.
            this.IsProcessing = true;
            List<LorraniaComboBox> comboList = LorraniaControlUtil.FindLogicChilds<LorraniaComboBox>(this);
            int i = 0, iCount = comboList.Count;
            LorraniaComboBox combo;
            for (i = 0; i < iCount; i++)
            {
                combo = comboList[i];
                // Only SelectedItem bindings are removed, and this class does not restore them
                // after the save.
                BindingOperations.ClearBinding(combo, ComboBox.SelectedItemProperty);
            }

            List<LorraniaMultiColumnComboBox> multicomboList = LorraniaControlUtil.FindLogicChilds<LorraniaMultiColumnComboBox>(this);
            iCount = multicomboList.Count;
            i = 0;
            LorraniaMultiColumnComboBox multicombo;
            for (i = 0; i < iCount; i++)
            {
                multicombo = multicomboList[i];
                BindingOperations.ClearBinding(multicombo, ComboBox.SelectedItemProperty);
            }

            List<LorraniaAdvComboBox> advancedComboList = LorraniaControlUtil.FindLogicChilds<LorraniaAdvComboBox>(this);
            iCount = advancedComboList.Count;
            i = 0;
            LorraniaComboBox advancedCombo;
            for (i = 0; i < iCount; i++)
            {
                // The advanced and searchable variants are cleared through their inner ComboBox.
                advancedCombo = advancedComboList[i].ComboBox;
                BindingOperations.ClearBinding(advancedCombo, ComboBox.SelectedItemProperty);
            }

            List<LorraniaAdvSearchableComboBox> advanceSearchableComboBoxList = LorraniaControlUtil.FindLogicChilds<LorraniaAdvSearchableComboBox>(this);
            iCount = advanceSearchableComboBoxList.Count;
            for (int z = 0; z < iCount; z++)
            {
                LorraniaComboBox advanceSearchableCombo = advanceSearchableComboBoxList[z].ComboBox;
                BindingOperations.ClearBinding(advanceSearchableCombo, ComboBox.SelectedItemProperty);
            }

            this.IsProcessing = false;
        }

        /// <summary>
        /// When outsourcing, Save returns true at once. OutsourceSave must then be non-null,
        /// because it is called without a check.
        /// </summary>
        public virtual bool Save()
        {
            // do not save bound objects when outsource saving
            if (IsOutSourceSaving)
            {
                OutsourceSave(this, this.WorkingData);
                return true;
            }

            if (!this.BeforeSaving())
                return false;
            
            this.ClearBindings();

            if (SaveData() == true)
            {
                this.DialogResult = System.Windows.Forms.DialogResult.OK;

                // changing control status
                this.IsEdit = false;
                // IsEdit is cleared before AfterSaving. So if AfterSaving closes the window,
                // CheckSave in the Closing handler finds no pending edit and does not prompt
                // again.
                this.SetMainButtonsStatus();

                AfterSaving(false);

                // SaveCompletedEvent is raised after AfterSaving, which may already have closed
                // the window.
                SaveMade();

                return true;
            }
            else
            {
                // On failure, IsEdit and the buttons are left unchanged so the user can save
                // again.
                this.DialogResult = System.Windows.Forms.DialogResult.None;
                AfterSaving(true);
                return false;
            }
        }

        /// <summary>
        /// The default reports success without storing anything. Overrides do the persisting.
        /// </summary>
        protected virtual bool SaveData()
        {
            return true;
        }

        /// <summary>
        /// Save ignores the returned value.
        /// </summary>
        protected virtual bool AfterSaving(bool hasError)
        {
            if (hasError)
                UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableToSaveDataMessage"));
            else
                UIManager.UIManager.ShowSuccessMessage(LorraniaGUILanguage.GetGUIText("Common", "SaveCompletedMessage"));

            if (this.CloseAfterSave && !hasError)
                this.CloseWindow();

            return true;
        }

        protected virtual void SaveMade()
        {
            if (this.SaveCompletedEvent != null)
                this.SaveCompletedEvent(this);
        }

        /// <summary>
        /// Returns No without saving when nothing was edited or the user declines. Otherwise it
        /// returns OK or Abort depending on Save.
        /// </summary>
        public virtual System.Windows.Forms.DialogResult CheckSave()
        {
            if (IsEdit && UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("Common", "SaveConfirmationDialogMessage")))
            {
                if (Save())
                {
                    return System.Windows.Forms.DialogResult.OK;
                }
                else
                {
                    return System.Windows.Forms.DialogResult.Abort;
                }
            }
            return System.Windows.Forms.DialogResult.No;
        }

        #endregion

        #region Delete Function

        /// <summary>
        /// The permission check comes first, so a user without delete rights never sees the
        /// confirmation.
        /// </summary>
        protected virtual bool BeforeDelete()
        {
            // Check Security.
            if (!this.CheckDeleteSecurity())
                return false;

            if (UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("Common", "DeleteConfirmationDialogMessage")))
                return true;
            return false;
        }

        /// <summary>
        /// When outsourcing, OutsourceDelete must be non-null. Unlike Save, this path raises
        /// DeleteCompletedEvent before AfterDelete shows its message or closes the window.
        /// </summary>
        public virtual void Delete()
        {
            // delete bound object when outsource saving
            if (IsOutSourceSaving)
            {
                OutsourceDelete(this, this.WorkingData);
                return;
            }

            if (!BeforeDelete())
                return;

            if (DeleteData() == true)
            {
                this.DialogResult = System.Windows.Forms.DialogResult.OK;

                // Changing control statuss
                this.IsEdit = false;
                this.SetMainButtonsStatus();

               
                DeleteMade();
                AfterDelete(false);
            }
            else
            {
                this.DialogResult = System.Windows.Forms.DialogResult.None;
                AfterDelete(true);
            }
        }

        /// <summary>
        /// The default reports success without deleting anything.
        /// </summary>
        protected virtual bool DeleteData()
        {
            return true;
        }

        protected virtual bool AfterDelete(bool hasError)
        {
            if (hasError)
                UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableToDeleteInUseData"));
            else
                UIManager.UIManager.ShowSuccessMessage(LorraniaGUILanguage.GetGUIText("Common", "ItemDeletedMessage"));

            if (this.CloseAfterSave)
                this.CloseWindow();

            return true;
        }

        protected virtual void DeleteMade()
        {
            if (this.DeleteCompletedEvent != null)
                this.DeleteCompletedEvent(this);
        }

        #endregion

        #region Event Handlers
        /// <summary>
        /// WorkingData must be non-null here. IsChanged is set even when ChangeEditStatus ignores
        /// the change during processing or cache loading.
        /// </summary>
        protected virtual void BusinessObject_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            WorkingData.IsChanged = true;
            ChangeEditStatus();
        }

        #region Buttons
        protected void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            CloseWindow();   
        }

        protected void SaveButton_Click(object sender, RoutedEventArgs e)
        {
            Save();   
        }

        protected void DeleteButton_Click(object sender, RoutedEventArgs e)
        {
            Delete();   
        }

        protected void ResetButton_Click(object sender, RoutedEventArgs e)
        {
            ResetData();    
        }

        #endregion

        #region Control Value Change Event Handler
        /// <summary>
        /// Each value-change handler below only forwards to ChangeEditStatus, so a single rule
        /// decides what counts as an edit.
        /// </summary>
        protected void TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            ChangeEditStatus();
        }

        protected void DatePicker_SelectedDateChanged(object sender, SelectionChangedEventArgs e)
        {
            ChangeEditStatus();
        }
       
        protected void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ChangeEditStatus();            
        }

        protected void CheckBox_Click(object sender, RoutedEventArgs e)
        {
            ChangeEditStatus();
        }

        protected void ComboBox_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            ChangeEditStatus();
        }

        protected void DatePicker_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            ChangeEditStatus();
        }

        protected void IntegerTextBox_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            ChangeEditStatus();
        }
        #endregion
        #endregion

        #region Report
        protected void PrintButton_Click(object sender, RoutedEventArgs e)
        {
            PrintReport();
        }

        private string _reportGroupCode = string.Empty;
        /// <summary>
        /// This value is passed to the print option dialog to choose which reports are offered.
        /// </summary>
        public string ReportGroupCode
        {
            get { return _reportGroupCode; }
            set
            {
                if(string.Equals(_reportGroupCode, value)==false)
                {
                    _reportGroupCode = value;                   
                }
            }
        }

        /// <summary>
        /// The dialog fills the ref values. A null reportDivision means nothing was chosen. Report
        /// data comes from the division overload first, then the parameterless one, and printing
        /// stops if both return null. The report is then built, filled, given parameters and
        /// subreports, and processed.
        /// </summary>
        protected virtual void PrintReport()
        {
            ReportDivision reportDivision = null;
            Report.Report.ReportOutput reportOutput = Lorrania.Client.Report.Report.ReportOutput.Standard;
            Report.Report.ReportAction reportAction = Lorrania.Client.Report.Report.ReportAction.Preview;
            bool useDefaultPrinter = false;

            UIManager.UIManager.ShowPrintReportOptionDialog(this.ReportGroupCode, ref reportDivision, ref reportOutput, ref reportAction, ref useDefaultPrinter, new Lorrania.Client.UIManager.UIManager.CreateReportDelegate(CreateReport));
            if (reportDivision != null)
            {
                object reportData = LoadReportData(reportDivision);
                if (reportData == null)
                {
                    reportData = LoadReportData();
                }
                if (reportData == null)
                {
                    return;
                }

                LorraniaReport report = CreateReport(reportDivision);
                Report.Report.LoadReportFromBinary(report, reportDivision.ReportContent);

                report.DataSource = reportData;
                SetReportParameters(report);

                LoadSubReport(reportDivision, report, reportData);

                string errorFile;
                int count;
                Report.Report.ProcessReport(report, reportDivision.Description, reportOutput, reportAction, useDefaultPrinter, out errorFile, out count);

                EndPrintReport(reportDivision, reportOutput, reportAction, useDefaultPrinter, errorFile);
            }
        }

        /// <summary>
        /// This method is also passed to the print option dialog as its report factory.
        /// </summary>
        protected virtual LorraniaReport CreateReport(ReportDivision reportDivision)
        {
            LorraniaReport report = new LorraniaReport();
            return report;
        }

        /// <summary>
        /// Both LoadReportData defaults return null, so the base control prints nothing until one
        /// of them is overridden.
        /// </summary>
        protected virtual object LoadReportData()
        {
            object reportData = null;
            return reportData;
        }

        protected virtual object LoadReportData(ReportDivision reportDivision)
        {
            return null;
        }

        protected virtual void LoadSubReport(ReportDivision reportDivision, LorraniaReport report, object reportData)
        {
        }

        protected virtual void SetReportParameters(LorraniaReport report)
        {
        }

        protected virtual void EndPrintReport(ReportDivision reportDivision, Report.Report.ReportOutput reportOutput, Report.Report.ReportAction reportAction, bool useDefaultPrinter, string printerName)
        {
        }

        #endregion
    }
}
