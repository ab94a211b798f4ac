/*
 * Provides a dialog for creating or editing one operation formula variable that belongs to a given
 * operation formula. The constructor stores the variable to edit and its parent formula, and
 * Initialize fetches the variable manager before calling the base Initialize. The overridden hooks
 * fill the combo boxes from CachedData, create a blank variable, bind the controls and set up new
 * or existing entries. The default lookup table list is filtered by the chosen lookup table type
 * and is rebuilt whenever that selection changes. IsProcessing is raised during loads so the
 * selection handler ignores changes the code makes itself.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

using Lorrania.BusinessObjects;
using Lorrania.Services;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Services.Cache;
using Lorrania.Client.Util;
using Lorrania.Client.UIManager;
using Lorrania.Client.Controls;
using Lorrania.Controls;
using Lorrania.Resources;

namespace Lorrania.Maintenance
{
    /// <summary>
    /// Interaction logic for OperationFormulaVariableMaintenance.xaml
    /// </summary>
    public partial class OperationFormulaVariableMaintenance : LorraniaMaintenanceDialogUserControl
    {
        #region Fields

        /// <summary>
        /// Set in Initialize; GetData checks it for null before looking up a saved variable, and
        /// returns null when it is missing.
        /// </summary>
        private IOperationFormulaVariableManager _operationFormulaVariableManager;
        /// <summary>
        /// Parent formula whose type code picks the default variable type.
        /// SetupControlsForCreateNew and CorrectOpenData read its OperationFormulaType without
        /// first checking the formula itself for null.
        /// </summary>
        private OperationFormula _operationFormula;

        #endregion

        #region Private Properties

        /// <summary>
        /// Typed view over WorkingData; the getter yields null whenever WorkingData holds anything
        /// other than an OperationFormulaVariable.
        /// </summary>
        private OperationFormulaVariable OperationFormulaVariable
        {
            get
            {
                return WorkingData as OperationFormulaVariable;
            }
            set
            {
                WorkingData = value;
            }
        }

        #endregion

        #region Constructors

        public OperationFormulaVariableMaintenance(OperationFormulaVariable currentOperationFormulaVariable, OperationFormula currentOperationFormula)
        {
            this.EditData = currentOperationFormulaVariable;
            _operationFormula = currentOperationFormula;

            InitializeComponent();
        }

        #endregion

        #region User Controller Methods

        public override void Initialize()
        {
            // Fetched before base.Initialize is called, so the manager is in place when the base
            // class continues.
            _operationFormulaVariableManager = ManagerFactory.GetInstance().GetManager<IOperationFormulaVariableManager>();

            base.Initialize();
        }

        protected override void LoadControlsData()
        {
            LoadOperationFormulaVariableTypeComboBoxData();
            LoadLookupTableTypeComboBoxData();

            base.LoadControlsData();
        }

        private void LoadOperationFormulaVariableTypeComboBoxData()
        {
            IsProcessing = true;

            // Clearing ItemsSource first detaches the previous list before the cached list is
            // attached.
            operationFormulaVariableTypeComboBox.ItemsSource = null;
            operationFormulaVariableTypeComboBox.ItemsSource = CachedData.OperationFormulaVariableTypeList;
            operationFormulaVariableTypeComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Description", System.ComponentModel.ListSortDirection.Ascending));
            operationFormulaVariableTypeComboBox.DisplayMemberPath = "Description";
            
            IsProcessing = false;
        }

        private void LoadLookupTableTypeComboBoxData()
        {
            IsProcessing = true;

            GenericUtil<LookupTableType>.LoadComboBoxCachedData(CachedData.LookupTableTypeList,
                                                            new ComboBox[] { lookupTableTypeComboBox.ComboBox });
            lookupTableTypeComboBox.ComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Description", System.ComponentModel.ListSortDirection.Ascending));
            lookupTableTypeComboBox.DisplayMemberPath = "Description";

            IsProcessing = false;
        }

        protected override void CreateData()
        {
            // A new entity starts with Required set to false, which the required check box shows
            // once it is bound.
            OperationFormulaVariable = new OperationFormulaVariable();
            OperationFormulaVariable.Required = false;
        }

        protected override void SetBinding()
        {
            defaultValueTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "DefaultValue");
            descriptionTextBox.SetBinding(TextBox.TextProperty, "Description");
            lookupTableTypeComboBox.ComboBox.SetBinding(Selector.SelectedItemProperty, "LookupTableType");
            nameTextBox.SetBinding(TextBox.TextProperty, "Name");
            operationFormulaVariableTypeComboBox.SetBinding(Selector.SelectedItemProperty, "OperationFormulaVariableType");
            requiredCheckBox.SetBinding(ToggleButton.IsCheckedProperty, "Required");

            // Filled after the lookup table type binding so it can filter by the bound type. It
            // comes before the LookupTable binding so the bound value can find a matching item.
            LoadLookupTableComboBoxData();
            defaultLookupTableComboBox.ComboBox.SetBinding(Selector.SelectedItemProperty, "LookupTable");
        }        

        protected override void SetupControlsForCreateNew()
        {
            IsProcessing = true;

            // A formula type with code "002" preselects the variable type with code "002". Any
            // other code, or a null formula type, preselects code "012". FirstOrDefault leaves the
            // selection null when no cached type has that code.
            if (_operationFormula.OperationFormulaType != null && _operationFormula.OperationFormulaType.Code.Equals("002"))
            {
                operationFormulaVariableTypeComboBox.SelectedItem = CachedData.OperationFormulaVariableTypeList.Where(otlist => otlist.Code == "002").FirstOrDefault();
            }
            else
            {
                operationFormulaVariableTypeComboBox.SelectedItem = CachedData.OperationFormulaVariableTypeList.Where(otlist => otlist.Code == "012").FirstOrDefault();
            }

            IsProcessing = false;
            
            nameTextBox.Focus();

            base.SetupControlsForCreateNew();
        }

        protected override void SetMainButtonsStatus()
        {
            // Reset is enabled only while an existing variable is being edited.
            if (!IsEdit)
            {
                resetButton.IsEnabled = false;
            }
            else
            {
                resetButton.IsEnabled = true;
            }
        }

        /// <summary>
        /// A new entity is returned as a fresh instance filled by CopyIncludeChildrenFrom. A saved
        /// entity is reloaded by Id through the manager. The result is null when existData is not
        /// an OperationFormulaVariable or the manager is unset.
        /// </summary>
        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            BusinessEntityBase businessEntity = null;

            OperationFormulaVariable currentOperationFormulaVariable = existData as OperationFormulaVariable;

            if (currentOperationFormulaVariable != null)
            {
                if (currentOperationFormulaVariable.IsNew)
                {
                    OperationFormulaVariable operationFormulaVariable = new OperationFormulaVariable();
                    operationFormulaVariable.CopyIncludeChildrenFrom(currentOperationFormulaVariable);

                    businessEntity = operationFormulaVariable;
                }
                else
                {
                    if (_operationFormulaVariableManager != null)
                    {
                        businessEntity = _operationFormulaVariableManager.FindById(currentOperationFormulaVariable.Id);
                    }
                }
            }

            return businessEntity;
        }

        protected override void CorrectOpenData()
        {
            // Swaps the loaded type for the cached entry with the same code, so the selection is
            // an item of the combo box's own list. This runs only when both the parent formula and
            // the variable have a type.
            if (_operationFormula.OperationFormulaType != null && OperationFormulaVariable.OperationFormulaVariableType != null)
            {
                operationFormulaVariableTypeComboBox.SelectedItem = CachedData.OperationFormulaVariableTypeList.Where(otlist => otlist.Code == OperationFormulaVariable.OperationFormulaVariableType.Code).FirstOrDefault();
            }
        }

        protected override void SetupControlsForOpenExist()
        {
            nameTextBox.Focus();

            base.SetupControlsForOpenExist();
        }

        #endregion

        #region Validation

        protected override bool ValidateSaveData()
        {
            // Only an exactly empty name fails; a name made only of spaces still passes.
            if (nameTextBox.Text == string.Empty)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "NameBlankValidationDialogMessage"));

                nameTextBox.Focus();

                return false;
            }

            return true;
        }

        #endregion

        #region Other Events

        private void LookupTableTypeComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Skips selection changes made while lists or defaults are being loaded, such as the
            // preselection in SetupControlsForCreateNew.
            if (IsProcessing)
            {
                return;
            }

            LoadLookupTableComboBoxData();
        }

        #endregion

        private void LoadLookupTableComboBoxData()
        {
            IsProcessing = true;

            // Cleared first so the list stays empty when no lookup table type is selected.
            defaultLookupTableComboBox.ComboBox.ItemsSource = null;
            LookupTableType selectedLookupTableType = lookupTableTypeComboBox.ComboBox.SelectedItem as LookupTableType;
            if (selectedLookupTableType != null)
            {
                // Keeps only tables whose type code equals the selected type's code. For example,
                // selecting type code "A" leaves just the tables of type "A". Each cached table's
                // LookupTableType is read without a null check.
                List<LookupTable> lookupTableList = CachedData.LookupTableList.Where(lookupTable1 => lookupTable1.LookupTableType.Code == selectedLookupTableType.Code).ToList();

                ObservableCollection<LookupTable> observableCollection = new ObservableCollection<LookupTable>(lookupTableList);

                GenericUtil<LookupTable>.LoadComboBoxCachedData(observableCollection,
                                                            new ComboBox[] { defaultLookupTableComboBox.ComboBox });
                defaultLookupTableComboBox.ComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Name", System.ComponentModel.ListSortDirection.Ascending));
                defaultLookupTableComboBox.DisplayMemberPath = "Name";
            }

            // Lowered again so later user-driven selection changes reload the list.
            IsProcessing = false;
        }
    }
}
