/*
 * Maintains evaluation types and the evaluation categories under each type in a WPF window.
 * Picking a type in lvEvaluationTypes runs EvaluationTypeChanged, which loads that type's
 * categories into lvCategories and resets the category form. The type name box and its own save
 * and delete buttons work through SaveType, DeleteType and the IsEvaluationTypeDataChanged flag.
 * Categories go through the inherited maintenance flow, which this class feeds through overrides
 * such as CreateData, ValidateSaveData, SaveData and DeleteData, with the current category held in
 * WorkingData. The inherited IsProcessing flag is raised around changes the code makes itself, so
 * the selection and text handlers skip their work during those changes.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.ComponentModel;

using Lorrania.BusinessObjects;
using Lorrania.Client.UIManager;
using Lorrania.Client.Util;
using Lorrania.Client.Controls;
using Lorrania.Controls.AdvControls;
using Lorrania.Services;
using Lorrania.Services.HumanResource.Service;
using Lorrania.Resources;
using Lorrania.Controls;

namespace Lorrania.TimeClock.HumanResource
{
    /// <summary>
    /// Interaction logic for EvaluationTypeMaintenance.xaml
    /// </summary>
    public partial class EvaluationTypeMaintenance : LorraniaMaintenanceWindowUserControl
    {
        #region Properties
        /// <summary>
        /// Both managers are taken from the factory when the window is constructed and are reused
        /// for every load, save and delete.
        /// </summary>
        IHREvaluationCategoryManager _HREvaluationCategoryManager = ManagerFactory.GetInstance().GetManager<IHREvaluationCategoryManager>();
             
        /// <summary>
        /// HREvaluationCategory being handled in mantenance
        /// </summary>
        private HREvaluationCategory HREvaluationCategory
        {
            // The current category lives in the inherited WorkingData, so the base maintenance
            // flow and this view share one object. The as-cast yields null when WorkingData holds
            // anything else.
            get
            {
                return WorkingData as HREvaluationCategory;
            }
            set
            {
                WorkingData = value;
            }
        }

        private IHREvaluationTypeManager _HREvalutionTypeManager = ManagerFactory.GetInstance().GetManager<IHREvaluationTypeManager>();
        /// <summary>
        /// The type being edited is kept apart from WorkingData, so the type and one of its
        /// categories can be held at the same time.
        /// </summary>
        private HREvaluationType EvaluationType { get; set; }

        /// <summary>
        /// Set only by edits to the type name and cleared after a save or a type switch; it alone
        /// decides whether saveTypeButton is enabled.
        /// </summary>
        private bool IsEvaluationTypeDataChanged = false;

       #endregion
        #region Methods
        /// <summary>
        /// Default Constructor
        /// </summary>
        public EvaluationTypeMaintenance()
        {
            InitializeComponent();
        }

        #region Evaluation Type Methods
        
        public override void Initialize()
        {
            MaintenanceModuleCode = "416";
            MaintenanceModulePermissionCode = "416001";

            // Load security permissions
            LoadSecurityPermissions();

            // The type list is filled before index 0 is selected. When the list is not empty, that
            // selection raises SelectionChanged, and the first type's categories load through
            // EvaluationTypeChanged.
            LoadEvalutionTypeList();

            if (lvEvaluationTypes.Items.Count > 0)
                lvEvaluationTypes.SelectedIndex = 0;

            SetEvaluationTypeStatus();
           
            // lvCategories is handed to the base class as its main list before the base
            // initialization runs.
            this.MainListControl = lvCategories;
            base.Initialize();
        }

        private void LoadEvalutionTypeList()
        {
            GenericUtil<HREvaluationType>.LoadListViewData(_HREvalutionTypeManager, lvEvaluationTypes);
            lvEvaluationTypes.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Name", ListSortDirection.Ascending));
            lvEvaluationTypes.DisplayMemberPath = "Name";

            // A reload fills the list with objects that may differ from the held one, so the match
            // uses Equals. EvaluationType is then replaced by the list's own instance, and later
            // selections and saves work on the item the list holds. When EvaluationType is null,
            // as after a delete, nothing is reselected.
            if (EvaluationType != null)
                foreach (HREvaluationType et in lvEvaluationTypes.Items)
                {
                    if (et.Equals(EvaluationType))
                    {
                        lvEvaluationTypes.SelectedItem = et;
                        EvaluationType = et;
                        break;
                    }
                }

            SetEvaluationTypeStatus();
        }

        private void EvaluationTypeChanged()
        {
            // IsProcessing is raised so that clearing txtEvaluationName does not reach
            // TypeInputChanged and mark the type as edited.
            IsProcessing = true;
            
            EvaluationType = lvEvaluationTypes.SelectedItem as HREvaluationType;
            txtEvaluationName.Text = "";

            if (EvaluationType == null)
            {
                HREvaluationCategory = null;
                lvCategories.ItemsSource = null;                
                detailsInformationGrid.Visibility = Visibility.Collapsed;

                // When the selection is empty, a fresh unsaved type takes its place, so later code
                // reads an empty type rather than null.
                EvaluationType = new HREvaluationType();
            }
            else
            {
                detailsInformationGrid.Visibility = Visibility.Visible;
                LoadEvaluationCategoryList();
                txtEvaluationName.Text = EvaluationType.Name;              
            }

            // Whichever branch ran, the category form is detached and cleared.
            // SetEvaluationTypeStatus then finds no category and, for a saved type, calls New().
            DataContext = null;
            HREvaluationCategory = null;

            IsEdit = false;
            IsEvaluationTypeDataChanged = false;

            SetEvaluationTypeStatus();
            IsProcessing = false;
        }


        /// <summary>
        /// Loads the evaluation categories associted to the evaluation type selected
        /// </summary>
        private void LoadEvaluationCategoryList()
        {
            IsProcessing = true;
            if (EvaluationType != null)
            {
                IList<HREvaluationCategory> evaluationCategories = _HREvaluationCategoryManager.FindByEvaluationType(EvaluationType);

                // The query result is copied into an ObservableCollection so that the list view is
                // bound to a collection that raises change notifications.
                ObservableCollection<HREvaluationCategory> listSource = new ObservableCollection<HREvaluationCategory>();

                foreach (HREvaluationCategory item in evaluationCategories)
                {
                    listSource.Add(item);
                }

                lvCategories.ItemsSource = listSource;
                lvCategories.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("CategoryName", ListSortDirection.Ascending));
                lvCategories.DisplayMemberPath = "CategoryName";
            }
                       
            SetEvaluationTypeStatus();            
            IsProcessing = false;
        }

        #endregion

        #region Evaluation Category Methods

        protected override void LoadMainListControlData()
        {
            LoadEvaluationCategoryList();
        }

        protected override void CreateData()
        {
            // Categories are created only under a chosen type. The default MaxScore of 10 passes
            // the greater-than-zero check in ValidateSaveData.
            if (EvaluationType != null)
            {
                HREvaluationCategory = new HREvaluationCategory();
                HREvaluationCategory.HREvaluationType = EvaluationType;
                HREvaluationCategory.MaxScore = 10;
            }
        }

        #endregion
        #endregion

        #region Event Handlers

        #region Evaluation Type

        private void CreateEvaluationTypeData()
        {
            EvaluationType = new HREvaluationType();          
            HREvaluationCategory = null;
            // Clearing the selection raises SelectionChanged. Unless IsProcessing is set,
            // EvaluationTypeChanged then runs, replaces the new type with another empty one and
            // collapses the details grid.
            lvEvaluationTypes.SelectedItem = null;

            txtEvaluationName.Focus();
        }

        private void SaveType()
        {            
            // A blank or whitespace-only name is ignored without a message. Other names are stored
            // untrimmed, so " Annual " keeps its spaces.
            if (txtEvaluationName.Text.Trim() == "")
                return;


            if ((EvaluationType != null) && (EvaluationType != null))
            {
                IsProcessing = true;
                try
                {
                    EvaluationType.Name = txtEvaluationName.Text;
                    // The type is flagged as changed before it is handed to the manager's Save.
                    EvaluationType.IsChanged = true;



                    _HREvalutionTypeManager.Save(EvaluationType);
                    IsEdit = false;
                    IsEvaluationTypeDataChanged = false;

                    // The reload reselects the saved type by Equals. Because IsProcessing is still
                    // set, that reselection does not run EvaluationTypeChanged.
                    LoadEvalutionTypeList();
                }
                catch (Exception ex)
                {
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", ex.ToString()));
                    IsProcessing = false;
                }

                IsProcessing = false;
            }
        }

        private void DeleteType()
        {
            // ConfirmDelete is reached only when a type is held, because && stops at the null
            // check.
            if ((EvaluationType != null) && ConfirmDelete())
                if (_HREvalutionTypeManager != null)
                {
                    IsProcessing = true;
                    try
                    {
                        _HREvalutionTypeManager.Delete(EvaluationType);
                        // Clearing EvaluationType before the reload leaves the list with no
                        // selection, and SetEvaluationTypeStatus then blanks the name box.
                        EvaluationType = null;
                        LoadEvalutionTypeList();
                        IsEdit = false;
                    }
                    catch
                    {
                        // This message receives no exception details, unlike the save path.
                        UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableDeleteDataErrorDialogMessage"));
                        // IsProcessing is lowered in both the success and the failure path, so the
                        // handlers are not left blocked.
                        IsProcessing = false;
                    }

                    IsProcessing = false;
                }
        }

        private void TypeInputChanged()
        {
            IsEvaluationTypeDataChanged = true;
            SetEvaluationTypeStatus();
        }

        private void SetEvaluationTypeStatus()
        {
            // An absent or new type cannot own categories yet, so the category details and every
            // category button stay disabled. For example, after the new-type button is pressed,
            // only the name box and the type save button can act.
            if ((EvaluationType == null) || (EvaluationType.IsNew))
            {
                detailsInformationGrid.Visibility = Visibility.Collapsed;
                saveButton.IsEnabled = false;
                newButton.IsEnabled = false;
                deleteButton.IsEnabled = false;

                deleteTypeButton.IsEnabled = false;

                if (EvaluationType == null)
                    txtEvaluationName.Text = "";
            }
            else
            {
                detailsInformationGrid.Visibility = Visibility.Visible;
                saveButton.IsEnabled = true;
                newButton.IsEnabled = true;
                deleteTypeButton.IsEnabled = true;

                // Once a saved type is shown and no category is loaded, New() is called.
                if (HREvaluationCategory == null)
                    New();
            }

            // Category delete is re-evaluated here from whether a category is held, so this
            // overrides the enabling done in either branch above.
            deleteButton.IsEnabled = HREvaluationCategory != null;
            saveTypeButton.IsEnabled = IsEvaluationTypeDataChanged;
        }

        #endregion

        #region Events Handlers For COntrols on the Window




        protected override void SetBinding()
        {
            // These paths resolve against the DataContext, so the fields show the category's
            // CategoryName, MaxScore and Description while the form is bound to one.
            nameTextBox.TextBox.SetBinding(TextBox.TextProperty, "CategoryName");
            integerTextBoxMaxScore.SetBinding(LorraniaIntegerTextBox.ValueProperty, "MaxScore");
            txtDescription.SetBinding(TextBox.TextProperty, "Description");
        }
        #endregion

        #region Controls events handlers

        private void lvEvaluationTypes_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Changes the code makes to the selection while IsProcessing is set are ignored, so
            // only user picks reset the form.
            if (!IsProcessing)
                EvaluationTypeChanged();
        }

        private void newTypeButton_Click(object sender, RoutedEventArgs e)
        {
            CreateEvaluationTypeData();
        }

        private void saveTypeButton_Click(object sender, RoutedEventArgs e)
        {
            SaveType();
        }

        private void deleteTypeButton_Click(object sender, RoutedEventArgs e)
        {
            DeleteType();
        }


        #endregion

        #region Events handlers for inputs on details info
    
        private void txtEvaluationName_Changed(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (!IsProcessing)
                TypeInputChanged();
        }

        #endregion

        #endregion

        protected override void SetControlsStatus()
        {
            // A missing AccessPrivilege counts as denied, because GetValueOrDefault gives false
            // for null; the window then closes.
            if (!MaintenancePermission.AccessPrivilege.GetValueOrDefault() || !MaintenancePermission.AccessPrivilege.HasValue)
            {
                CloseWindow();
                return;
            }
            // With a record loaded, SecurityUtil decides whether the form is editable. With none
            // loaded, the Add privilege alone decides.
            if (WorkingData != null)
                mainGrid.IsEnabled = SecurityUtil.SetControlSecurity(  WorkingData, MaintenancePermission);
            else
                mainGrid.IsEnabled = (MaintenancePermission.AddPrivilege.GetValueOrDefault() && MaintenancePermission.AddPrivilege.HasValue);
        }

        protected override void SetMainButtonsStatus()
        {
            // Button rules: for a new category, New is off, Delete is off, and Save needs an edit
            // plus Add. For an existing category, New needs Add, Save needs an edit plus Modify,
            // and Delete needs Delete. A null privilege counts as false in each case.
            if (IsNew)
            {
                newButton.IsEnabled = false;
                if (!IsEdit)
                {
                    saveButton.IsEnabled = false;
                }
                else
                {

                    saveButton.IsEnabled = MaintenancePermission.AddPrivilege.GetValueOrDefault() && MaintenancePermission.AddPrivilege.HasValue; ;
                }

                deleteButton.IsEnabled = false;
            }
            else
            {
                newButton.IsEnabled = MaintenancePermission.AddPrivilege.GetValueOrDefault() && MaintenancePermission.AddPrivilege.HasValue; ;

                if (!IsEdit)
                {
                    saveButton.IsEnabled = false;
                }
                else
                {
                    saveButton.IsEnabled = MaintenancePermission.ModifyPrivilege.GetValueOrDefault() && MaintenancePermission.ModifyPrivilege.HasValue;
                }


                deleteButton.IsEnabled = MaintenancePermission.DeletePrivilege.GetValueOrDefault() && MaintenancePermission.DeletePrivilege.HasValue;
            }
        }

        protected override void SetupControlsForCreateNew()
        {
            nameTextBox.Focus();
            base.SetupControlsForCreateNew();
        }



        protected override bool ValidateSaveData()
        {
            // The name must have a visible character after trimming, and MaxScore must be present
            // and positive. For example, 0 and an empty box are rejected, while 1 passes.
            if (nameTextBox.Text.Trim() == string.Empty)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "NameBlankValidationErrorMessage"));
                nameTextBox.Focus();
                return false;
            }
            if (integerTextBoxMaxScore.Value == null || (int)integerTextBoxMaxScore.Value <= 0)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("HREvaluationTypeMaintenance", "ErrorInvalidMaxScore"));
                integerTextBoxMaxScore.Focus();
                return false;
            }
         

            
            return true;
        }

        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            BusinessEntityBase workingData = null;

            // Only categories are reloaded, by Id, from the manager. Anything else yields null.
            if (existData is HREvaluationCategory && _HREvaluationCategoryManager != null)
            {

                workingData = _HREvaluationCategoryManager.FindById(existData.Id);
            }
            return workingData;
        }

        protected override void LoadControlsDataForOpenExist()
        {           
        }

        protected override void SetupControlsForOpenExist()
        {
            nameTextBox.Focus();
            base.SetupControlsForOpenExist();
        }

        /// <summary>
        /// True is returned when no category or manager is present, even though nothing is saved.
        /// False is returned only when the manager throws.
        /// </summary>
        protected override bool SaveData()
        {
            if (HREvaluationCategory != null && _HREvaluationCategoryManager != null)
            {
                IsProcessing = true;
                try
                {
                    _HREvaluationCategoryManager.Save(HREvaluationCategory);
                    // Reloading the type list here does not reload lvCategories. IsProcessing
                    // keeps the reselection from running EvaluationTypeChanged.
                    LoadEvalutionTypeList();
                    IsEdit = false;
                }
                catch (Exception ex)
                {
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", ex.ToString()));
                    IsProcessing = false;
                    return false;
                }
                IsProcessing = false;
            }
            return true;
        }

        /// <summary>
        /// As with SaveData, true is returned when nothing is there to delete. A thrown error shows
        /// a message with the exception text and returns false.
        /// </summary>
        protected override bool DeleteData()
        {
            if (HREvaluationCategory != null && _HREvaluationCategoryManager != null)
            {
                IsProcessing = true;
                try
                {
                    _HREvaluationCategoryManager.Delete(HREvaluationCategory);
                    IsEdit = false;
                }
                catch (Exception ex)
                {
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableDeleteDataErrorDialogMessage", ex.ToString()));
                    IsProcessing = false;
                    return false;
                }
                IsProcessing = false;
            }
            return true;
        }

        private void txtDescription_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Any edit to the description is reported to the inherited ChangeEditStatus.
            ChangeEditStatus();
        }
    }
}
