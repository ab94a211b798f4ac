/*
 * Maintains operation formulas in a WPF screen: it lists formulas from cached data, binds the
 * name, formula text, formula type and an optional picture of the selected formula, and edits that
 * formula's variables through a dialog. The inherited base class drives the screen through the
 * overridden steps, such as loading controls, binding, validating, saving and deleting, while this
 * class supplies the formula-specific parts. The _picture and _operationFormulaVariable fields
 * hold the working picture and the selected variable between those steps. IsProcessing is raised
 * around changes made by code so that the selection-changed handler ignores them. Variables of an
 * already saved formula are written through the variable manager at once, while those of a new
 * formula are only changed in its in-memory collection.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using Lorrania.BusinessObjects;
using Lorrania.Client.Controls;
using Lorrania.Client.Util;
using Lorrania.Controls;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Resources;
using Lorrania.Client.UIManager;
using Lorrania.Client.Setup;

namespace Lorrania.Maintenance
{
    /// <summary>
    /// Interaction logic for OperationFormulaMaintenance.xaml
    /// </summary>
    public partial class OperationFormulaMaintenance : LorraniaMaintenanceWindowUserControl
	{
		// ## Service/Manager region ##
        IOperationFormulaManager _operationFormulaManager;
        /// <summary>
        /// Reads, saves and deletes the variables one at a time, separately from the formula save.
        /// </summary>
        IOperationFormulaVariableManager _operationFormulaVariableManager;
        /// <summary>
        /// Loads the picture named by PictureFK and saves or deletes it apart from the formula.
        /// </summary>
        IPictureManager _pictureManager;
        // ## End Service/Manager region ##

        // ## Working variables region ##
        OperationFormulaVariable _operationFormulaVariable;
        /// <summary>
        /// Picture of the working formula. SetBinding loads it from PictureFK, the select-picture
        /// button creates or fills it, the clear button sets it to null, and SaveData writes it
        /// before the formula.
        /// </summary>
        Picture _picture;
        // ## End Working variables region ##

        public OperationFormulaMaintenance()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Typed view of the inherited WorkingData; the as-cast yields null when WorkingData holds
        /// any other type, and assigning a formula replaces WorkingData.
        /// </summary>
        private OperationFormula OperationFormula { get { return (WorkingData as OperationFormula); } set { WorkingData = value; } }

        /// <summary>
        /// The managers and parent properties are all assigned before base.Initialize is called at
        /// the end, so they are in place when it runs; LoadMainListControlData and SaveData do
        /// nothing with the formula manager while it is still null.
        /// </summary>
        public override void Initialize()
        {
            // ## Initialize Manager Services region ##
            _operationFormulaManager = ManagerFactory.GetInstance().GetManager<IOperationFormulaManager>();
            _operationFormulaVariableManager = ManagerFactory.GetInstance().GetManager<IOperationFormulaVariableManager>();
            _pictureManager = ManagerFactory.GetInstance().GetManager<IPictureManager>();
            // ## End Initialize Manager Workers region ##

            // ## Setup parent properties region ##
            this.MaintenanceModuleCode = "015";
            this.MaintenanceModulePermissionCode = "015001";
            // The formula list view serves as MainListControl, which LoadMainListControlData later
            // casts to LorraniaListView to fill.
            this.MainListControl = operationFormulaListListView;
            // ## End Setup parent properties region ##

            // ## Call parent initial function region ##
            base.Initialize();
            // ## End Call parent initial function region ##
        }

        // ## UI Control about EventHandler and method region ##
        protected override void LoadControlsData()
        {
            // The type combo is filled before the base call; SetupControlsForCreateNew and
            // CorrectOpenData pick its first item, which only works once Items is populated.
            LoadOperationFormulaTypeComboBoxData();
            base.LoadControlsData();
        }

        /// <summary>
        /// Load operationFormulaTypeComboBox data.
        /// </summary>
        private void LoadOperationFormulaTypeComboBoxData()
        {
            // While IsProcessing is true, VariablesListView_SelectionChanged returns at once, so
            // changes made by code do not overwrite the selected variable.
            IsProcessing = true;

            // Clear grid data first.
            operationFormulaTypeComboBox.ComboBox.ItemsSource = null;

            // Set mainListControl items source.
            operationFormulaTypeComboBox.ComboBox.ItemsSource = CachedData.OperationFormulaTypeList;

            // Sort order.
            operationFormulaTypeComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Description", ListSortDirection.Ascending));

            // Set DisplayMemberPath.
            operationFormulaTypeComboBox.DisplayMemberPath = "Description";

            // Lowered again so that selections made by the user are handled.
            IsProcessing = false;
        }

        /// <summary>
        /// Load OperationFormulaListView (MainListControl) data.
        /// </summary>
        protected override void LoadMainListControlData()
        {
            // The list is only filled once Initialize has fetched the manager and assigned
            // MainListControl; otherwise neither the load nor the base call runs.
            if (_operationFormulaManager != null && MainListControl != null)
            {
                IsProcessing = true;

                // The rows come from the cached formula list rather than a new query; if
                // MainListControl is not a LorraniaListView the cast passes null.
                GenericUtil<OperationFormula>.LoadListViewCachedData(CachedData.OperationFormulaList, MainListControl as LorraniaListView);

                IsProcessing = false;

                // The base step runs only inside the guard, after the list has its data.
                base.LoadMainListControlData();
            }
        }

        /// <summary>
        /// Setup operationFormulaListListView (MainListControl).
        /// </summary>
        protected override void SetupMainListControl()
        {
            // Set view for listView.
            GridView view = new GridView();
            // The user may drag columns into another order; the insert positions below only set
            // the starting order.
            view.AllowsColumnReorder = true;
            view.Columns.Clear();

            // add columns
            GridViewColumn column = Setup.AddListViewTextColumn(ColumnMode.FillDataWidth,
                                                                LorraniaGUILanguage.GetGUIText("Common", "Name"),
                                                                TextAlignment.Center,
                                                                "Name",
                                                                TextAlignment.Left,
                                                                null,
                                                                double.NaN);
            // Inserting at the fixed positions 0 and 1 puts Name first and Formula second.
            view.Columns.Insert(0, column);

            column = Setup.AddListViewTextColumn(ColumnMode.FillDataWidth,
                                                LorraniaGUILanguage.GetGUIText("Common", "Formula"),
                                                TextAlignment.Center,
                                                "Formula",
                                                TextAlignment.Left,
                                                null,
                                                double.NaN);
            view.Columns.Insert(1, column);

            // The view is attached before sorting so that the sort applies to the columns just
            // built.
            operationFormulaListListView.View = view;

            // Sort by name
            operationFormulaListListView.Sort("Name", ListSortDirection.Ascending);
        }
        // ## End UI Control about EventHandler and method region ##

        // ## Data Control about EventHandler and method region ##
        /// <summary>
        /// Create new operationFormula data.
        /// </summary>
        protected override void CreateData()
        {
            // A blank formula replaces WorkingData for the create-new path; the property setter
            // writes it through to the base.
            OperationFormula = new OperationFormula();
        }
        
        /// <summary>
        /// Setup binding for controls.
        /// </summary>
        protected override void SetBinding()
        {
            // Binding the name for UI use.
            nameTextBox.SetBinding(TextBox.TextProperty, "Name");

            // Binding the formula for UI use.
            formulaTextBox.SetBinding(TextBox.TextProperty, "Formula");
            
            // Binding the operationFormulaType for UI use.
            operationFormulaTypeComboBox.ComboBox.SetBinding(ComboBox.SelectedItemProperty, "OperationFormulaType");

            // Binding the formulaPicture for UI use.
            if (OperationFormula != null && OperationFormula.PictureFK != null)
            {
                // The picture record is looked up by its key and its stored bytes are turned into
                // an image source; the result is kept in _picture so that SaveData and the picture
                // buttons work on the same instance.
                _picture = _pictureManager.FindById(OperationFormula.PictureFK.Value);
                if (_picture != null)
                {
                    formulaPictureImage.Source = Util.GetImageFromBinary(_picture.Photo);
                }
                else
                {
                    // A key with no matching record shows no image, and _picture stays null from
                    // the lookup.
                    formulaPictureImage.Source = null;
                }
            }
            else
            {
                // Reset here so a picture from a previously bound formula cannot be saved or
                // deleted against this one.
                _picture = null;
                formulaPictureImage.Source = null;
            }
        }

        /// <summary>
        /// Setup working data controls for create new.
        /// </summary>
        protected override void SetupControlsForCreateNew()
        {
            // Raised while the combo selection is set by code, so this default choice is not
            // handled as a user change.
            IsProcessing = true;

            // Select firstIndex for operationFormulaTypeComboBox if Items.Count > 0.
            int selectedIndex = -1;
            // Example: with three cached types the index becomes 0 and the first sorted type is
            // selected; with none it stays -1, nothing is selected, and ValidateSaveData then
            // blocks the save.
            if (operationFormulaTypeComboBox.ComboBox.Items.Count > 0)
            {
                selectedIndex = 0;
            }
            operationFormulaTypeComboBox.ComboBox.SelectedIndex = selectedIndex;

            IsProcessing = false;

            // Set default tabItem selection.
            if (!detailsInformationTabItem.IsSelected)
            {
                detailsInformationTabItem.IsSelected = true;
            }

            // Cursor focus on the nameTextBox control.
            nameTextBox.Focus();

            // The base step runs after the defaults and focus are set.
            base.SetupControlsForCreateNew();
        }

        /// <summary>
        /// Set control status.
        /// </summary>
        protected override void SetControlsStatus()
        {
            //-- Status for privilege control --//
            // Check access privilege
            if (MaintenancePermission.AccessPrivilege != true)
            {
                // Any value other than true closes the window, and the return skips every later
                // status change.
                this.CloseWindow();
                return;
            }

            //-- Status for data control --//
            if (IsNew)
            {
                //-- This is new data --//
                // Only AddPrivilege can modify.
                nameTextBox.IsEnabled = (MaintenancePermission.AddPrivilege == true);
                // A new record's text boxes are editable only with the add privilege; only the
                // name and formula boxes are switched here.
                formulaTextBox.IsEnabled = (MaintenancePermission.AddPrivilege == true);
            }
            else
            {
                //-- For exist data --//
                // Only ModifyPrivilege can modify.
                nameTextBox.IsEnabled = (MaintenancePermission.ModifyPrivilege == true);
                // An existing record's text boxes are editable only with the modify privilege.
                formulaTextBox.IsEnabled = (MaintenancePermission.ModifyPrivilege == true);
            }
        }

        /// <summary>
        /// Set main buttons status.
        /// </summary>
        protected override void SetMainButtonsStatus()
        {
            // Main buttons status.
            if (IsNew)
            {
                //-- This is new data --//
                newButton.IsEnabled = false;

                // Save and reset stay disabled until an edit has been made, and then also need the
                // add privilege for a new record.
                if (!IsEdit)
                {
                    saveButton.IsEnabled = false;
                    resetButton.IsEnabled = false;
                }
                else if (IsEdit)
                {
                    saveButton.IsEnabled = (MaintenancePermission.AddPrivilege == true);
                    resetButton.IsEnabled = (MaintenancePermission.AddPrivilege == true);
                }
                // A record that has not been stored yet cannot be deleted, and New is disabled
                // while one is already open.
                deleteButton.IsEnabled = false;

                // The variables tab is hidden while the formula is new and shown for an existing
                // formula.
                variablesInformationTabItem.Visibility = Visibility.Collapsed;
            }
            else
            {
                //-- For exist data --//
                newButton.IsEnabled = (MaintenancePermission.AddPrivilege == true);

                // Same rule as for new data, but save and reset need the modify privilege.
                if (!IsEdit)
                {
                    saveButton.IsEnabled = false;
                    resetButton.IsEnabled = false;
                }
                else  if (IsEdit)
                {
                    saveButton.IsEnabled = (MaintenancePermission.ModifyPrivilege == true);
                    resetButton.IsEnabled = (MaintenancePermission.ModifyPrivilege == true);
                }
                // Deleting an existing formula needs the delete privilege, regardless of edit
                // state.
                deleteButton.IsEnabled = (MaintenancePermission.DeletePrivilege == true);

                variablesInformationTabItem.Visibility = Visibility.Visible;

                // variablesInformation main buttons.
                addVariableButton.IsEnabled = (MaintenancePermission.ModifyPrivilege == true);
                // SelectedIndex is -1 when no row is selected, which disables edit and delete.
                if (variablesListView.SelectedIndex < 0)
                {
                    editVariableButton.IsEnabled = false;
                    deleteVariableButton.IsEnabled = false;
                }
                else
                {
                    editVariableButton.IsEnabled = (MaintenancePermission.ModifyPrivilege == true);
                    deleteVariableButton.IsEnabled = (MaintenancePermission.ModifyPrivilege == true);
                }
            }
        }

        /// <summary>
        /// Validate the inut for save data..
        /// </summary>
        protected override bool ValidateSaveData()
        {
            // Check input Name.
            if (nameTextBox.Text == string.Empty)
            {
                // The checks run in the order name, formula, type; the first failure warns, moves
                // focus to that control and returns false, so later checks are skipped.
                Lorrania.Client.UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "NameBlankValidationDialogMessage"));
                nameTextBox.Focus();
                return false;
            }

            // Check input Formula.
            if (formulaTextBox.Text == string.Empty)
            {
                // The formula text must not be empty; its content is not parsed here.
                Lorrania.Client.UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("OperationFormulaMaintenance", "FormulaBlankValidationDialogMessage"));
                formulaTextBox.Focus();
                return false;
            }

            // Check input operationFormulaType.
            if (operationFormulaTypeComboBox.ComboBox.SelectedItem == null)
            {
                // SelectedItem is null when the combo has no items or nothing was chosen.
                Lorrania.Client.UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("OperationFormulaMaintenance", "FormulaTypeValidationDialogMessage"));
                operationFormulaTypeComboBox.Focus();
                return false;
            }

            // Reached only when all three inputs are filled.
            return true;
        }

        /// <summary>
        /// Get working data from other controls.
        /// </summary>
        /// <param name="existData">Current working data.</param>
        /// <returns>New working data.</returns>
        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            // The current formula is read again from the manager by Id, so the working copy
            // reflects the stored data.
            BusinessEntityBase workingData = null;

            OperationFormula workingOperationFormula = existData as OperationFormula;
            // Returns null when existData is not a formula or the manager has not been fetched.
            if (workingOperationFormula != null && _operationFormulaManager != null)
            {
                // Get OperationFormula by id.
                workingData = _operationFormulaManager.FindById(workingOperationFormula.Id);
            }

            return workingData;
        }

        /// <summary>
        /// Load controls data when open exist.
        /// </summary>
        protected override void LoadControlsDataForOpenExist()
        {
            // Load operationFormulaVariableListView data.
            LoadVariablesListViewData();
        }

        /// <summary>
        /// Load variablesListView data.
        /// </summary>
        private void LoadVariablesListViewData()
        {
            IsProcessing = true;

            // Clear grid data first.
            variablesListView.ItemsSource = null;

            // Check OperationFormulaVariableList is loaded, if not load group data.
            if (OperationFormula != null && _operationFormulaManager != null)
            {
                // The variables are queried by the formula's Id through the variable manager and
                // wrapped in an ObservableCollection, so later adds and removes update the bound
                // list view.
                List<OperationFormulaVariable> resultList = _operationFormulaVariableManager.FindByFormulaId(OperationFormula.Id);
                if (resultList != null)
                {
                    // When the query returns null, any collection the formula already had is kept.
                    OperationFormula.OperationFormulaVariableList = new ObservableCollection<OperationFormulaVariable>(resultList);
                }
            }

            // A null collection is replaced with an empty one, so the list view binding and later
            // add, replace and delete calls have a collection to work on.
            if (OperationFormula.OperationFormulaVariableList == null)
            {
                OperationFormula.OperationFormulaVariableList = new ObservableCollection<OperationFormulaVariable>();
            }

            // Set mainListControl items source.
            variablesListView.ItemsSource = OperationFormula.OperationFormulaVariableList;

            // Setup variablesListView.
            SetupVariablesListView();

            // Lowered only after the items source and columns are in place.
            IsProcessing = false;
        }

        /// <summary>
        /// Setup variablesListView.
        /// </summary>
        private void SetupVariablesListView()
        {
            // Set view for listView.
            GridView view = new GridView();
            view.AllowsColumnReorder = true;
            view.Columns.Clear();
            view.Columns.Clear();

            // add columns
            int columnIndex = 0;
            // columnIndex grows by one after each insert, giving the order Name 0, Description 1,
            // variable type 2, default value 3, required 4, lookup table 5, lookup table type 6.
            GridViewColumn column = Setup.AddListViewTextColumn(ColumnMode.FillDataWidth,
                                                    LorraniaGUILanguage.GetGUIText("Common", "Name"),
                                                    TextAlignment.Center,
                                                    "Name",
                                                    TextAlignment.Left,
                                                    null,
                                                    double.NaN);
            view.Columns.Insert(columnIndex, column);
            columnIndex++;

            column = Setup.AddListViewTextColumn(ColumnMode.FillDataWidth,
                                                LorraniaGUILanguage.GetGUIText("Common", "Description"),
                                                TextAlignment.Center,
                                                "Description",
                                                TextAlignment.Left,
                                                null,
                                                double.NaN);
            view.Columns.Insert(columnIndex, column);
            columnIndex++;

            // The dotted binding path shows the Description of the nested type object rather than
            // the object itself.
            column = Setup.AddListViewTextColumn(ColumnMode.FillDataWidth,
                                                LorraniaGUILanguage.GetGUIText("Common", "OperationFormulaVariableType"),
                                                TextAlignment.Left,
                                                "OperationFormulaVariableType.Description",
                                                TextAlignment.Left,
                                                null,
                                                double.NaN);
            view.Columns.Insert(columnIndex, column);
            columnIndex++;

            // Default value uses the quantity column builder, unlike the text columns around it.
            column = Setup.AddListViewQuantityColumn(ColumnMode.FillDataWidth,
                                                LorraniaGUILanguage.GetGUIText("Common", "DefaultValue"),
                                                TextAlignment.Left,
                                                "DefaultValue",
                                                TextAlignment.Left,
                                                null,
                                                double.NaN);
            view.Columns.Insert(columnIndex, column);
            columnIndex++;

            // Required is shown through the boolean column builder, with no extra format
            // arguments.
            column = Setup.AddListViewBooleanColumn(ColumnMode.FillDataWidth,
                                                    LorraniaGUILanguage.GetGUIText("Common", "Required"),
                                                    TextAlignment.Center,
                                                    "Required",
                                                    null,
                                                    null,
                                                    double.NaN);
            view.Columns.Insert(columnIndex, column);
            columnIndex++;

            // Shows the Name of the nested lookup table.
            column = Setup.AddListViewTextColumn(ColumnMode.FillDataWidth,
                                                LorraniaGUILanguage.GetGUIText("Common", "LookupTable"),
                                                TextAlignment.Left,
                                                "LookupTable.Name",
                                                TextAlignment.Left,
                                                null,
                                                double.NaN);
            view.Columns.Insert(columnIndex, column);
            columnIndex++;

            column = Setup.AddListViewTextColumn(ColumnMode.FillDataWidth,
                                                LorraniaGUILanguage.GetGUIText("Common", "LookupTableType"),
                                                TextAlignment.Left,
                                                "LookupTableType.Description",
                                                TextAlignment.Left,
                                                null,
                                                double.NaN);
            view.Columns.Insert(columnIndex, column);
            columnIndex++;

            // The finished view replaces any view from an earlier formula.
            variablesListView.View = view;
        }

        /// <summary>
        /// Correct working data when open exist.
        /// </summary>
        protected override void CorrectOpenData()
        {
            // Correct operationFormulaType
            if (OperationFormula.OperationFormulaType == null)
            {
                // Only a formula whose stored type is null is corrected: index 0 selects the first
                // type as a default, and -1 leaves nothing selected when the combo is empty.
                int selectedIndex = -1;
                if (operationFormulaTypeComboBox.ComboBox.Items.Count > 0)
                {
                    selectedIndex = 0;
                }
                operationFormulaTypeComboBox.ComboBox.SelectedIndex = selectedIndex;
            }
        }

        /// <summary>
        /// Setup controls for open exist working data.
        /// </summary>
        protected override void SetupControlsForOpenExist()
        {
            // Raised so that selecting the first variable here does not pass through the
            // selection-changed handler.
            IsProcessing = true;

            // Select firstIndex for variablesListView if Items.Count > 0.
            int selectedIndex = -1;
            // Example: with five variables row 0 is selected; with none the index stays -1 and
            // nothing is selected.
            if (variablesListView.Items.Count > 0)
            {
                selectedIndex = 0;
            }
            variablesListView.SelectedIndex = selectedIndex;
            // Set working operationFormulaVariable
            if (selectedIndex != -1)
            {
                // Because the handler is suppressed, the working variable is set directly from the
                // same row that was selected.
                _operationFormulaVariable = variablesListView.Items.GetItemAt(selectedIndex) as OperationFormulaVariable;
            }
            else
            {
                // No variables means no working variable, so edit and delete do nothing.
                _operationFormulaVariable = null;
            }

            // Lowered before the base step, so later selection changes are handled again.
            IsProcessing = false;

            // Cursor focus on the nameTextbox control.
            nameTextBox.Focus();

            //-- Call base function. --//
            base.SetupControlsForOpenExist();
        }

        /// <summary>
        /// Correct working date when save data.
        /// </summary>
        protected override void CorrectSaveData()
        {
            // Nothing formula-specific is corrected; the base step alone runs.
            base.CorrectSaveData();
        }
        
        /// <summary>
        /// Save data.
        /// </summary>
        /// <returns>true : Save successful. false : Save failure.</returns>
        protected override bool SaveData()
        {
            // When there is no formula or no manager, nothing is saved, but the caches are still
            // reloaded and true is returned.
            if (OperationFormula != null && _operationFormulaManager != null)
            {
                IsProcessing = true;

                // Working action.
                try
                {
                    // Save picture first.
                    if (_picture != null)
                    {
                        // The picture is saved first, and only when it is new or changed, so the
                        // formula's PictureFK can refer to the stored record.
                        if (_picture.IsNew || _picture.IsChanged)
                        {
                            _pictureManager.Save(_picture);
                            // The picture is read back by Id, and that Id is written into
                            // PictureFK; marking the formula changed makes the new key part of the
                            // formula save that follows.
                            _picture = _pictureManager.FindById(_picture.Id);
                            OperationFormula.PictureFK = _picture.Id;
                            OperationFormula.IsChanged = true;
                        }
                    }

                    // Reached only when any needed picture save has succeeded; an exception from
                    // either save goes to the catch.
                    _operationFormulaManager.Save(OperationFormula);

                    // Clearing the edit flag after a good save disables save and reset again in
                    // SetMainButtonsStatus.
                    IsEdit = false;
                }
                catch (Exception exp)
                {
                    // The exception text is passed into the message; IsProcessing is lowered
                    // before returning false so the flag does not stay raised.
                    Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", exp.ToString()));
                    IsProcessing = false;
                    return false;
                }

                IsProcessing = false;
            }

            // Reload cached data.
            CachedData.LoadOperationFormulaList();
            // The operation lists are reloaded too, along with the formula list, after any save.
            CachedData.LoadOperationList();
            CachedData.LoadOperationFromCurrentDivisionList();

            // EndSaveData reloads the formula list once more afterwards.
            return true;
        }
        
        /// <summary>
        /// End working after save data done.
        /// </summary>
        protected override void EndSaveData()
        {
            // Reload cached data.
            CachedData.LoadOperationFormulaList();

            // The cache is reloaded before the base step finishes the save.
            base.EndSaveData();
        }
        
        /// <summary>
        /// Delete data.
        /// </summary>
        /// <returns>true : Delete successful. false : Delete failure.</returns>
        protected override bool DeleteData()
        {
            // As in SaveData, a missing formula or manager skips the delete but still reloads the
            // cache and returns true.
            if (OperationFormula != null && _operationFormulaManager != null)
            {
                IsProcessing = true;

                // Working action.
                try
                {
                    // Only the formula is deleted here; its picture and variables are not handled
                    // by this method.
                    _operationFormulaManager.Delete(OperationFormula);

                    IsEdit = false;
                }
                catch (Exception exp)
                {
                    // A failed delete shows the exception text, lowers IsProcessing and returns
                    // false.
                    Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableDeleteDataErrorDialogMessage", exp.ToString()));
                    IsProcessing = false;
                    return false;
                }

                IsProcessing = false;
            }

            // Reload cached data.
            CachedData.LoadOperationFormulaList();

            // Success, or a skipped delete, reports true.
            return true;
        }

        /// <summary>
        /// End working after delete data done.
        /// </summary>
        protected override void EndDeleteData()
        {
            // Reload cached data.
            CachedData.LoadOperationFormulaList();

            // The cache is reloaded before the base step finishes the delete.
            base.EndDeleteData();
        }
        // ## End Data Control about EventHandler and method region ##

        // ## Custom UI Control Event region ##
        /// <summary>
        /// Select formula picture button click event.
        /// </summary>
        private void SelectFormulaPictureButton_Click(object sender, RoutedEventArgs e)
        {
            #region Select the new image file and render onto formula picture image box.

            OpenFileDialog dlg = new OpenFileDialog();
            // The first filter entry shows JPG, BMP and GIF files; the second shows all files.
            dlg.Filter = "Image Files (*.JPG;*.BMP;*.GIF)|*.JPG;*.BMP;*.GIF|All Files (*.*)|*.*";
            // The dialog only accepts paths of files that exist.
            dlg.CheckFileExists = true;

            // Show open file dialog box 
            bool? result = dlg.ShowDialog();

            // Rendering the image
            if (result == true)
            {
                // An existing picture object is reused so that the save updates the same record;
                // otherwise a new one is created.
                if (_picture == null)
                {
                    // Create new picture.
                    _picture = new Picture();
                }
                
                // Render image from file.
                formulaPictureImage.Source = Util.GetImageFromFile(dlg.FileName);

                // Set picture photo from imageSource.
                _picture.Photo = Util.GetBinaryFromImageSource(formulaPictureImage.Source);

                // New pictures are saved by SaveData through IsNew; an existing one must be marked
                // changed or SaveData would skip it.
                if (!_picture.IsNew)
                {
                    _picture.IsChanged = true;
                }

                // Marks the screen as edited so that save and reset can be enabled.
                ChangeEditStatus();
            }

            #endregion
        }

        /// <summary>
        /// Clear formula picture button click event.
        /// </summary>
        private void ClearFormulaPictureButton_Click(object sender, RoutedEventArgs e)
        {
            // Nothing changes unless the user confirms the removal.
            if (Lorrania.Client.UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("Common", "RemovePictureConfirmationDialogMessage")) == true)
            {
                // A stored picture is deleted through the manager at once, before the formula is
                // saved; a picture that was never saved is just dropped.
                if (_picture != null && !_picture.IsNew)
                {
                    _pictureManager.Delete(_picture);
                }
                _picture = null;
                // Clearing the key and flagging the edit lets the next save store the formula
                // without a picture.
                OperationFormula.PictureFK = null;
                ChangeEditStatus();
                formulaPictureImage.Source = null;
            }
        }

        /// <summary>
        /// variablesListView selection changed event.
        /// </summary>
        private void VariablesListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Selection changes made by code while IsProcessing is raised are ignored, because
            // that code sets _operationFormulaVariable itself.
            if (IsProcessing == true)
            {
                return;
            }

            // Change data binding.
            _operationFormulaVariable = variablesListView.SelectedItem as OperationFormulaVariable;
        }

        /// <summary>
        /// variablesListView mouse double click event.
        /// </summary>
        private void VariablesListView_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Check privilege.
            if (MaintenancePermission.ModifyPrivilege != true)
            {
                // Double-click needs the same modify privilege that enables the edit button.
                return;
            }

            EditVariable();
        }
        
        /// <summary>
        /// Edit operationFormulaVariable.
        /// </summary>
        void EditVariable()
        {
            // Nothing happens when no variable is selected.
            if (_operationFormulaVariable != null)
            {
                // The dialog gets the selected variable and the formula; a null result leaves the
                // list and the store unchanged.
                OperationFormulaVariable resultVariable = UIManager.UIManager.ShowOperationFormulaVariableMaintenanceDialog(_operationFormulaVariable, OperationFormula);
                if (resultVariable != null)
                {
                    // Correct operationFormulaVariable data.
                    CorrectSaveOperationFormulaVariableData(ref resultVariable);

                    // Save operationFormulaVariable.
                    if (!OperationFormula.IsNew)
                    {
                        // For a saved formula the variable is written at once; a failed save
                        // returns before the in-memory list is changed. A new formula keeps the
                        // change only in its collection.
                        bool saveAccess = SaveOperationFormulaVariableData(ref resultVariable);
                        if (!saveAccess)
                        {
                            return;
                        }
                    }

                    // Raised so that the selection change below does not reach the handler, which
                    // is bypassed by setting the field directly.
                    IsProcessing = true;

                    // Replace operationFormulaVariable.
                    OperationFormula.ReplaceOperationFormulaVariable(_operationFormulaVariable, resultVariable);
                    // The replacement becomes both the selected row and the working variable.
                    variablesListView.SelectedItem = resultVariable;
                    _operationFormulaVariable = resultVariable;

                    IsProcessing = false;

                    // Change edit status.
                    if (OperationFormula.IsNew)
                    {
                        // A new formula is marked as edited so its variable changes are saved with
                        // it; an existing one already stored the variable, so only the buttons are
                        // refreshed.
                        ChangeEditStatus();
                    }
                    else
                    {
                        SetMainButtonsStatus();
                    }
                }
            }
        }

        /// <summary>
        /// Correct operationFormulaVariable data before save.
        /// </summary>
        void CorrectSaveOperationFormulaVariableData(ref OperationFormulaVariable variable)
        {
            // Raised while the variable is adjusted by code.
            IsProcessing = true;

            // Correct operationFormula
            if (variable.OperationFormula == null)
            {
                // A missing back-reference is filled from the cached formula list by Id;
                // FirstOrDefault gives null when no cached formula has that Id.
                variable.OperationFormula = CachedData.OperationFormulaList.Where(of => of.Id == OperationFormula.Id).FirstOrDefault();
            }

            IsProcessing = false;
        }

        /// <summary>
        /// Save operationFormulaVariable.
        /// </summary>
        /// <returns>True : Save successful. False : Save failure.</returns>
        bool SaveOperationFormulaVariableData(ref OperationFormulaVariable operationFormulaVariable)
        {
            // With no variable or no manager the save is skipped and true is returned.
            if (operationFormulaVariable != null && _operationFormulaVariableManager != null)
            {
                IsProcessing = true;

                // Working action.
                try
                {
                    _operationFormulaVariableManager.Save(operationFormulaVariable);
                    // After saving, the variable is read back by Id and, through the ref
                    // parameter, the caller gets that reloaded instance.
                    operationFormulaVariable = _operationFormulaVariableManager.FindById(operationFormulaVariable.Id);
                }
                catch (Exception exp)
                {
                    // The failure message includes the exception text; IsProcessing is lowered
                    // before returning false.
                    Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("OperationFormulaMaintenance", "UnableSaveOperationFormulaVariableErrorDialogMessage", exp.ToString()));
                    IsProcessing = false;
                    return false;
                }

                IsProcessing = false;
            }

            return true;
        }
                
        /// <summary>
        /// Add variable button click event.
        /// </summary>
        private void AddVariableButton_Click(object sender, RoutedEventArgs e)
        {
            AddVariable();
        }

        /// <summary>
        /// Add variable.
        /// </summary>
        void AddVariable()
        {
            // The current row is taken as the working variable, but the dialog below opens with
            // null to create a new variable.
            _operationFormulaVariable = variablesListView.SelectedItem as OperationFormulaVariable;
            OperationFormulaVariable resultVariable = UIManager.UIManager.ShowOperationFormulaVariableMaintenanceDialog(null, OperationFormula);
            if (resultVariable != null)
            {
                // Correct operationFormulaVariable data.
                CorrectSaveOperationFormulaVariableData(ref resultVariable);

                // Save operationFormulaVariable.
                if (!OperationFormula.IsNew)
                {
                    // For a saved formula the new variable is written first; a failure returns
                    // before it is added to the list.
                    bool saveAccess = SaveOperationFormulaVariableData(ref resultVariable);
                    if (!saveAccess)
                    {
                        return;
                    }
                }

                // Raised so that selecting the added row does not go through the handler.
                IsProcessing = true;

                // Add operationFormulaVariable.
                OperationFormula.AddOperationFormulaVariable(resultVariable);
                // The added variable becomes the selected row and the working variable.
                variablesListView.SelectedItem = resultVariable;
                _operationFormulaVariable = resultVariable;

                IsProcessing = false;

                // Change edit status.
                if (OperationFormula.IsNew)
                {
                    // Same status rule as for edits: a new formula is marked edited, an existing
                    // one only refreshes its buttons.
                    ChangeEditStatus();
                }
                else
                {
                    SetMainButtonsStatus();
                }
            }
        }

        /// <summary>
        /// Edit variable button click event.
        /// </summary>
        private void EditVariableButton_Click(object sender, RoutedEventArgs e)
        {
            EditVariable();
        }

        /// <summary>
        /// Delete variable button click event.
        /// </summary>
        private void DeleteVariableButton_Click(object sender, RoutedEventArgs e)
        {
            DeleteVariable();
        }

        /// <summary>
        /// Delete variable.
        /// </summary>
        void DeleteVariable()
        {
            // The conditions are checked left to right, so the confirmation is only shown when a
            // variable is selected, and validation only runs after the user confirms.
            if (_operationFormulaVariable != null && ConfirmDeleteVariable() && ValidateDeleteOperationFormulaVariableData())
            {
                // The row position is taken before removal to choose which row to select
                // afterwards.
                int selectedIndex = variablesListView.Items.IndexOf(_operationFormulaVariable);

                // Delete operationFormulaVariable.
                if (!OperationFormula.IsNew)
                {
                    // For a saved formula the stored variable is deleted first; a failure returns
                    // before the in-memory list is changed.
                    bool saveAccess = DeleteOperationFormulaVariableData();
                    if (!saveAccess)
                    {
                        return;
                    }
                }

                // Raised so that the selection changes below do not reach the handler.
                IsProcessing = true;

                // Delete operationFormulaVariable.
                OperationFormula.DeleteOperationFormulaVariable(_operationFormulaVariable);

                // Example: deleting row 2 of 4 leaves 3 rows and selects row 1, the one before it;
                // deleting row 0 keeps index 0, which is now the next row; deleting the last
                // remaining row gives -1 and nothing is selected.
                if (variablesListView.Items.Count > 0)
                {
                    // Next or previous item.
                    if (selectedIndex > 0)
                    {
                        selectedIndex--;
                    }
                }
                else
                {
                    selectedIndex = -1;
                }

                OperationFormulaVariable variable = null;
                if (selectedIndex >= 0)
                {
                    // The row at the chosen index becomes the new working variable.
                    variable = variablesListView.Items.GetItemAt(selectedIndex) as OperationFormulaVariable;
                }
                // The list selection and the working field are updated together, to null when the
                // list is empty.
                variablesListView.SelectedItem = variable;
                _operationFormulaVariable = variable;
                
                IsProcessing = false;

                // Change edit status.
                if (OperationFormula.IsNew)
                {
                    // A new formula is marked edited; an existing one only refreshes its buttons,
                    // since the delete is already stored.
                    ChangeEditStatus();
                }
                else
                {
                    SetMainButtonsStatus();
                }
            }
        }

        /// <summary>
        /// Confirm delete operationFormulaVariable.
        /// </summary>
        /// <returns>True : Confirm deletion. False : Undo deletion.</returns>
        bool ConfirmDeleteVariable()
        {
            // Returns the user's answer from the confirmation box.
            return Lorrania.Client.UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("OperationFormulaMaintenance", "DeleteOperationFormulaVariableConfirmationDialogMessage"));
        }

        /// <summary>
        /// Validate delete operationFormulaVariable data.
        /// </summary>
        /// <returns>True : Continue working. False : Undo working.</returns>
        bool ValidateDeleteOperationFormulaVariableData()
        {
            // Always returns true, so any confirmed delete proceeds.
            return true;
        }

        /// <summary>
        /// Delete operationFormulaVariable data.
        /// </summary>
        /// <returns>True : Delete successful. False : Delete failure.</returns>
        bool DeleteOperationFormulaVariableData()
        {
            // Deletes the working variable from the field rather than a parameter, so the field
            // must still hold the row chosen for deletion; when it or the manager is null, nothing
            // happens and true is returned.
            if (_operationFormulaVariable != null && _operationFormulaVariableManager != null)
            {
                IsProcessing = true;

                // Working action.
                try
                {
                    _operationFormulaVariableManager.Delete(_operationFormulaVariable);
                }
                catch (Exception exp)
                {
                    // The failure message includes the exception text, and IsProcessing is lowered
                    // before returning false.
                    Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("OperationFormulaMaintenance", "UnableDeleteOperationFormulaVariableErrorDialogMessage", exp.ToString()));
                    IsProcessing = false;
                    return false;
                }

                IsProcessing = false;
            }

            return true;
        }
        // ## End Custom UI Control Event region ##
    }
}
