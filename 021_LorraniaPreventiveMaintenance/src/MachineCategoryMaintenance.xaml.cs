/*
 * Provides a WPF screen for maintaining machine category records by overriding the hooks of
 * LorraniaMaintenanceWindowUserControl. Initialize resolves the category manager and sets the
 * module, permission and report codes before handing over to the base. The list and the report
 * both read the shared cached category list, while edits go to the MachineCategory held in
 * WorkingData through text box bindings. Save and delete call the manager, and their End hooks
 * reload the cache so that later reads of it include the change. Field and button enablement
 * follows the add, modify and delete privileges, chosen by IsNew and IsEdit.
 */
using System;
using System.Windows.Controls;
using Lorrania.Client.Controls;
using Lorrania.Client.Util;
using Lorrania.Client.Setup;
using Lorrania.Client.UIManager;
using Lorrania.Resources;
using Lorrania.BusinessObjects;
using Lorrania.Controls;
using Lorrania.PreventiveMaintenance.Reports.Design;
using Lorrania.Services;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Services.Cache;

namespace Lorrania.PreventiveMaintenance
{
  /// <summary>
  /// Interaction logic for MachineCategoryMaintenance.xaml
  /// </summary>
  public partial class MachineCategoryMaintenance : LorraniaMaintenanceWindowUserControl
  {
    #region Variables

    /// <summary>
    /// Resolved in Initialize and null until then; the load, fetch, save and delete methods check
    /// it and skip their work while it is null.
    /// </summary>
    private IMachineCategoryManager _machineCategoryManager;

    #endregion

    #region Properties

    /// <summary>
    /// Typed view of the base WorkingData; because of the 'as' cast, the getter returns null when
    /// WorkingData is empty or holds another type.
    /// </summary>
    private MachineCategory MachineCategory
    {
      get
      {
        return this.WorkingData as MachineCategory;
      }

      set
      {
        this.WorkingData = value;
      }
    }

    #endregion

    #region Constructor

    public MachineCategoryMaintenance()
    {
      InitializeComponent();
    }

    #endregion

    #region Initialization

    public override void Initialize()
    {
      // The manager, codes and main list control are all assigned before base.Initialize runs, so
      // anything the base reads from them is already in place.
      _machineCategoryManager = ManagerFactory.GetInstance()
                                              .GetManager<IMachineCategoryManager>();
      
      this.MaintenanceModuleCode = "802";      
      this.MaintenanceModulePermissionCode = "802001";
      this.ReportGroupCode = "024";
      this.MainListControl = this.machineCategoryListListView;

      base.Initialize();
    }

    #endregion

    #region Main GUI methods

    protected override void LoadMainListControlData()
    {
      // If either the manager or the list control is missing, nothing is loaded and the base
      // method is not called.
      if (_machineCategoryManager != null && this.MainListControl != null)
      {
        this.IsProcessing = true;

        // Rows come from the cache, not from the manager; the 'as' cast passes null if
        // MainListControl is not a LorraniaListView.
        GenericUtil<MachineCategory>.LoadListViewCachedData(CachedData.MachineCategoryList,
                                                            this.MainListControl as LorraniaListView);

        this.IsProcessing = false;

        base.LoadMainListControlData();
      }
    }

    protected override void SetupMainListControl()
    {
      // Builds two fixed-width columns, Code at index 0 and Description at index 1, each bound by
      // property name.
      GridView gridView = new GridView();
      gridView.AllowsColumnReorder = true;
      gridView.Columns.Clear();

      var gridColumn = Setup.AddListViewTextColumn(ColumnMode.Fixed,
                                                   LorraniaGUILanguage.GetGUIText("Common", "Code"),
                                                   System.Windows.TextAlignment.Center,
                                                   "Code",
                                                   System.Windows.TextAlignment.Left);
      gridView.Columns.Insert(0, gridColumn);

      gridColumn = Setup.AddListViewTextColumn(ColumnMode.Fixed,
                                               LorraniaGUILanguage.GetGUIText("Common", "Description"),
                                               System.Windows.TextAlignment.Center,
                                               "Description",
                                               System.Windows.TextAlignment.Left);
      gridView.Columns.Insert(1, gridColumn);

      this.machineCategoryListListView.View = gridView;

      // The list starts out sorted by Description, A to Z.
      this.machineCategoryListListView.Sort("Description", System.ComponentModel.ListSortDirection.Ascending);
    }

    protected override void CreateData()
    {
      this.MachineCategory = new MachineCategory();
    }
    
    protected override void SetBinding()
    {
      // Binding paths name MachineCategory properties; the description control binds its inner
      // TextBox, which is the same box ValidateSaveData reads.
      this.codeTextBox.SetBinding(LorraniaTextBox.TextProperty, "Code");
      this.descriptionTextBox.TextBox.SetBinding(System.Windows.Controls.TextBox.TextProperty, "Description");
      this.notesTextBox.SetBinding(LorraniaTextBox.TextProperty, "Notes");
    }
    
    #endregion

    #region Control methods

    protected override void SetControlsStatus()
    {
      // A null or false access privilege closes the window and returns before any field is
      // enabled.
      if (!this.MaintenancePermission.AccessPrivilege.GetValueOrDefault() ||
          this.MaintenancePermission.AccessPrivilege == null)
      {
        CloseWindow();

        return;
      }

      // New records use AddPrivilege and existing ones use ModifyPrivilege, applied the same way
      // to all three fields.
      if (this.IsNew)
      {
        this.codeTextBox.IsEnabled = this.MaintenancePermission.AddPrivilege.GetValueOrDefault() &&
                                     this.MaintenancePermission.AddPrivilege != null;
        this.descriptionTextBox.IsEnabled = this.MaintenancePermission.AddPrivilege.GetValueOrDefault() &&
                                            this.MaintenancePermission.AddPrivilege != null;
        this.notesTextBox.IsEnabled = this.MaintenancePermission.AddPrivilege.GetValueOrDefault() &&
                                      this.MaintenancePermission.AddPrivilege != null;
      }
      else
      {
        this.codeTextBox.IsEnabled = this.MaintenancePermission.ModifyPrivilege.GetValueOrDefault() &&
                                     this.MaintenancePermission.ModifyPrivilege != null;
        this.descriptionTextBox.IsEnabled = this.MaintenancePermission.ModifyPrivilege.GetValueOrDefault() &&
                                            this.MaintenancePermission.ModifyPrivilege != null;
        this.notesTextBox.IsEnabled = this.MaintenancePermission.ModifyPrivilege.GetValueOrDefault() &&
                                      this.MaintenancePermission.ModifyPrivilege != null;
      }
    }

    
    protected override void SetMainButtonsStatus()
    {
      // Example: a new record with IsEdit true and AddPrivilege true gets Save and Reset enabled,
      // while New and Delete stay disabled; an existing record that is not yet edited gets Save
      // and Reset disabled, New following AddPrivilege and Delete following DeletePrivilege.
      if (this.IsNew)
      {
        this.newButton.IsEnabled = false;

        if (!this.IsEdit)
        {
          this.saveButton.IsEnabled = false;
          this.resetButton.IsEnabled = false;
        }
        else
        {
          this.saveButton.IsEnabled = this.MaintenancePermission.AddPrivilege.GetValueOrDefault() &&
                                      this.MaintenancePermission.AddPrivilege != null;
          this.resetButton.IsEnabled = this.MaintenancePermission.AddPrivilege.GetValueOrDefault() &&
                                       this.MaintenancePermission.AddPrivilege != null;
        }
     
        this.deleteButton.IsEnabled = false;
      }
      else
      {
        this.newButton.IsEnabled = this.MaintenancePermission.AddPrivilege.GetValueOrDefault() &&
                                   this.MaintenancePermission.AddPrivilege != null;

        if (!this.IsEdit)
        {
          this.saveButton.IsEnabled = false;
          this.resetButton.IsEnabled = false;
        }
        else
        {
          this.saveButton.IsEnabled = this.MaintenancePermission.ModifyPrivilege.GetValueOrDefault() &&
                                      this.MaintenancePermission.ModifyPrivilege != null;
          this.resetButton.IsEnabled = this.MaintenancePermission.ModifyPrivilege.GetValueOrDefault() &&
                                       this.MaintenancePermission.ModifyPrivilege != null;
        }

        this.deleteButton.IsEnabled = this.MaintenancePermission.DeletePrivilege.GetValueOrDefault() &&
                                      this.MaintenancePermission.DeletePrivilege != null;
      }
    }

    protected override void SetupControlsForCreateNew()
    {
      this.codeTextBox.Focus();

      base.SetupControlsForCreateNew();
    }

    protected override bool ValidateSaveData()
    {
      // A description of only spaces counts as blank after Trim; the code field is not checked
      // here.
      if (this.descriptionTextBox.TextBox.Text.Trim() == string.Empty)
      {
        UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "DescriptionBlankValidationDialogMessage"));
        
        this.descriptionTextBox.Focus();

        return false;
      }

      return true;
    }

    protected override Lorrania.BusinessObjects.BusinessEntityBase GetData(Lorrania.BusinessObjects.BusinessEntityBase existData)
    {
      BusinessEntityBase data = null;
      // Returns null if existData is not a MachineCategory or the manager is missing; otherwise it
      // re-reads the record by Id from the manager.
      MachineCategory machineCategory = existData as MachineCategory;

      if (machineCategory != null && _machineCategoryManager != null)
      {
        data = _machineCategoryManager.FindById(machineCategory.Id);
      }

      return data;
    }

    protected override void SetupControlsForOpenExist()
    {
      this.codeTextBox.Focus();

      base.SetupControlsForOpenExist();
    }

    protected override bool SaveData()
    {
      // Returns true even when nothing was saved because the entity or the manager is null; false
      // comes only from an exception, after the error text is shown and IsProcessing is cleared.
      if (this.MachineCategory != null && _machineCategoryManager != null)
      {        
        this.IsProcessing = true;

        try
        {
          _machineCategoryManager.Save(this.MachineCategory);

          // IsEdit is cleared only after Save returns without throwing, so a failed save leaves
          // the edit state as it was.
          this.IsEdit = false;
        }
        catch (Exception ex)
        {
          UIManager.UIManager.ShowErrorMessageBox(
            LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", ex.ToString()));

          this.IsProcessing = false;

          return false;
        }
        
        this.IsProcessing = false;
      }

      return true;
    }

    protected override void EndSaveData() 
    {
      // Reloads the cache because both LoadMainListControlData and LoadReportData read it rather
      // than the manager.
      CachedData.LoadMachineCategoryList();
      
      base.EndSaveData();
    }

    protected override bool DeleteData()
    {
      // Follows the same guard and result rules as SaveData: true when skipped or successful,
      // false only when Delete throws.
      if (this.MachineCategory != null && _machineCategoryManager != null)
      {        
        this.IsProcessing = true;

        try
        {
          _machineCategoryManager.Delete(this.MachineCategory);
         
          this.IsEdit = false;
        }
        catch (Exception ex)
        {
          UIManager.UIManager.ShowErrorMessageBox(
            LorraniaGUILanguage.GetGUIText("Common", "UnableDeleteDataErrorDialogMessage", ex.ToString()));

          this.IsProcessing = false;

          return false;
        }
        
        this.IsProcessing = false;
      }

      return true;
    }

    protected override void EndDeleteData()
    {
      // Refreshes the cache so that the deleted category drops out of later list and report loads.
      CachedData.LoadMachineCategoryList();
      
      base.EndDeleteData();
    }

    #endregion
    
    #region Report methods

    protected override LorraniaReport CreateReport(ReportDivision reportDivision)
    {
      LorraniaReport report = null;

      if (reportDivision != null && reportDivision.Report != null)
      {
        // Only report type code "024001" maps to a report; any other code, or a missing division
        // or report, returns null.
        switch (reportDivision.Report.ReportType.Code)
        {
          case "024001":
            report = new MachineCategoryReport();
            break;
        }
      }

      return report;
    }

    protected override object LoadReportData()
    {
      // The report is given the same cached list the main list uses, so it reflects the last
      // reload after a save or delete.
      return Lorrania.Services.Cache.CachedData.MachineCategoryList;
    }

    #endregion
  }
}
