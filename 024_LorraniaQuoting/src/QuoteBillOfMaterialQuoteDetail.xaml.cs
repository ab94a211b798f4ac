/*
 * Edits one QuoteAssembly: a line that places another quote as a bill-of-material component inside
 * a master quote, optionally under a parent assembly. The constructors record the master quote,
 * the parent assembly, and either the component quote (to create a line) or an existing assembly
 * (to edit one). Initialize resolves the managers, and the overridden maintenance hooks then build
 * new data, bind controls, fill the operation sequence list, recalculate cost and price on lost
 * focus, and save. Saving a new line copies the component quote's own assembly tree, with its run
 * and setup formula variables, into the master quote and saves the master inside a transaction; an
 * existing line is saved alone. The base IsProcessing flag is shared by loading, calculating and
 * saving to keep the change handlers from reacting to programmatic updates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Documents;
using System.Collections.ObjectModel;
using System.Windows.Ink;
using Lorrania.Client.Controls;
using Lorrania.Client.UIManager;
using Lorrania.Controls;
using Lorrania.Resources;
using Lorrania.Persistence;
using Lorrania.Services;
using Lorrania.Services.Maintenance.Service;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;

namespace Lorrania.Quoting
{
    /// <summary>
    /// Interaction logic for QuoteBillOfMaterialQuoteDetail.xaml
    /// </summary>
    public partial class QuoteBillOfMaterialQuoteDetail : LorraniaMaintenanceDialogUserControl
    {
        #region Variable

        /// <summary>
        /// Managers stay null until Initialize runs, which is why GetData, SaveData and
        /// GetReturnData test _quoteAssemblyManager before using it.
        /// </summary>
        private IQuoteManager _quoteManager;
        private IItemManager _itemManager;
        private IQuoteAssemblyManager _quoteAssemblyManager;
        private IQuoteAssemblyFormulaVariableManager _quoteAssemblyFormulaVariableManager;

        /// <summary>
        /// Quote that receives the assembly line; its Id filters the sequence list and is used to
        /// reload a current copy of the master when saving.
        /// </summary>
        private Lorrania.BusinessObjects.Quote _masterQuote;
        /// <summary>
        /// Null means the line sits at the top level of the master quote; when an existing line is
        /// opened without it, LoadControlsDataForOpenExist fills it from ParentQuoteAssemblyFK.
        /// </summary>
        private QuoteAssembly _parentQuoteAssembly;
        /// <summary>
        /// Component quote for a new line; only the three-argument constructor sets it, and
        /// CreateData reads its Id.
        /// </summary>
        private Lorrania.BusinessObjects.Quote _itemQuote;

        #endregion

        #region Properties

        /// <summary>
        /// Typed view of the base WorkingData; the as-cast yields null whenever the working data is
        /// not a QuoteAssembly.
        /// </summary>
        private QuoteAssembly QuoteAssembly
        {
            get
            {
                return this.WorkingData as QuoteAssembly;
            }
            set
            {
                this.WorkingData = value;
            }
        }

        #endregion

        #region Constructor

        public QuoteBillOfMaterialQuoteDetail()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Create-mode constructor: the fields are assigned before InitializeComponent.
        /// </summary>
        public QuoteBillOfMaterialQuoteDetail(Lorrania.BusinessObjects.Quote masterQuote, QuoteAssembly parentQuoteAssembly, Lorrania.BusinessObjects.Quote currentQuote)
        {
            _masterQuote = masterQuote;
            _parentQuoteAssembly = parentQuoteAssembly;
            _itemQuote = currentQuote;

            InitializeComponent();
        }

        /// <summary>
        /// Edit-mode constructor: the parent comes from the assembly's ParentQuoteAssembly
        /// navigation property, and the assembly becomes the base EditData.
        /// </summary>
        public QuoteBillOfMaterialQuoteDetail(Lorrania.BusinessObjects.Quote masterQuote, QuoteAssembly currentQuoteAssembly)
        {
            _masterQuote = masterQuote;
            _parentQuoteAssembly = currentQuoteAssembly.ParentQuoteAssembly;
            this.EditData = currentQuoteAssembly;

            InitializeComponent();
        }

        #endregion

        #region Initialize Method

        /// <summary>
        /// The managers and the module and permission codes are assigned before base.Initialize, so
        /// they are already in place for anything the base does while initializing.
        /// </summary>
        public override void Initialize()
        {
            _quoteManager = ManagerFactory.GetInstance().GetManager<IQuoteManager>();
            _itemManager = ManagerFactory.GetInstance().GetManager<IItemManager>();
            _quoteAssemblyManager = ManagerFactory.GetInstance().GetManager<IQuoteAssemblyManager>();
            _quoteAssemblyFormulaVariableManager = ManagerFactory.GetInstance().GetManager<IQuoteAssemblyFormulaVariableManager>();

            this.MaintenanceModuleCode = "201";
            this.MaintenanceModulePermissionCode = "201001";

            base.Initialize();
        }

        #endregion

        #region Data Process

        /// <summary>
        /// No extra loading here; the create and open paths override their own hooks further down.
        /// </summary>
        protected override void LoadControlsData()
        {
            base.LoadControlsData();
        }

        #endregion

        #region Event Handling

        private void SearchQuoteButton_Click(object sender, RoutedEventArgs e)
        {
            SearchQuote();
        }

        /// <summary>
        /// Opens the advanced quote search, starting from a search by quote number that matches at
        /// the beginning with an empty value; the chosen quote comes back through the ref argument,
        /// and a null result changes nothing.
        /// </summary>
        private void SearchQuote()
        {
            //Call Quote Code Search
            QuoteDictionary.QuoteSearchByEnum currentQuoteSearchByEnum = QuoteDictionary.QuoteSearchByEnum.QuoteNumber;
            SearchDictionary.SearchAtEnumBasic currentQuoteSearchAtEnumBasic = SearchDictionary.SearchAtEnumBasic.Beginning;
            string currentQuoteSearchValue = string.Empty;
            Lorrania.BusinessObjects.Quote returnQuote = null;

            UIManager.UIManager.ShowQuoteAdvanceSearchDialog(ref currentQuoteSearchByEnum,
                                                    ref currentQuoteSearchAtEnumBasic,
                                                    ref currentQuoteSearchValue,
                                                    ref returnQuote,
                                                    null);


            if (returnQuote != null)
            {
                // The part number box is filled by hand because SetBinding assigns its Text once
                // instead of binding it, so choosing another quote would not update it otherwise.
                QuoteAssembly.ItemQuote = returnQuote;
                this.partNumberTextBox.Text = returnQuote.Item.PartNumberExtend;
                ChangeEditStatus();
            }
        }

        /// <summary>
        /// Recalculates first, then marks the form as edited, so the new cost and price belong to
        /// the pending change.
        /// </summary>
        private void CalculateTextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            Recalculate();
            ChangeEditStatus();
        }
        /// <summary>
        /// Computes the piece cost for the required quantity and then the piece price from that
        /// cost, storing both on the assembly.
        /// </summary>
        private void Recalculate()
        {
            // Keeps the calculation from running again while it is already in progress, or while
            // another step holds the flag.
            if (base.IsProcessing)
                return;

            base.IsProcessing = true; //By Pass Calculated During Calculate

            // A null QuantityRequired is treated as 0, which makes the later .Value reads safe.
            // For example, an empty quantity box computes cost and price for zero pieces.
            decimal? quantityRequired = 0;
            bool includeSetupChargeInclusiveOfMinimum = false;

            if (QuoteAssembly.QuantityRequired != null)
            {
                quantityRequired = QuoteAssembly.QuantityRequired;
            }

            //Get Current Division
            if (base.UserContext.CurrentDivision.DivisionParameter != null &&
                base.UserContext.CurrentDivision.DivisionParameter.SetupChargeInclusiveOfMinimum == true)
            {
                includeSetupChargeInclusiveOfMinimum = true;
            }

            // The freshly computed cost is passed into CalculatePrice, so the price always follows
            // the cost from this same run.
            decimal quoteAssemblyPieceCost = QuoteAssembly.CalculateCost(quantityRequired.Value, includeSetupChargeInclusiveOfMinimum);
            QuoteAssembly.PieceCost = quoteAssemblyPieceCost;

            //Calculate Piece Price
            QuoteAssembly.PiecePrice = QuoteAssembly.CalculatePrice(quantityRequired.Value, quoteAssemblyPieceCost);

            base.IsProcessing = false; //Enable Calculate Again
        }

        /// <summary>
        /// Copies only the chosen option's SequenceNumber onto the edited line; the option object
        /// itself is not attached.
        /// </summary>
        private void SequenceNumberComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The handler is skipped while IsProcessing is set, for example while
            // LoadSequenceNumberComboBoxData swaps the ItemsSource.
            if (base.IsProcessing)
                return;

            QuoteAssembly optionQuoteAssembly = sequenceNumberComboBox.SelectedItem as QuoteAssembly;
            QuoteAssembly.SequenceNumber = optionQuoteAssembly.SequenceNumber;
            ChangeEditStatus();
        }

        #endregion

        /// <summary>
        /// Rebuilds the sequence choices: operations of the master quote that sit under the same
        /// parent, or top-level operations when there is no parent.
        /// </summary>
        private void LoadSequenceNumberComboBoxData()
        {
            base.IsProcessing = true;

            // Clearing the source first keeps no stale list; without a master quote the combo box
            // stays empty.
            sequenceNumberComboBox.ItemsSource = null;

            if (_masterQuote != null)
            {
                int? parentQuoteAssemblyId = null;

                if (_parentQuoteAssembly != null)
                {
                    parentQuoteAssemblyId = _parentQuoteAssembly.Id;
                }

                // A null parent Id asks for the operations at the top level of the master quote.
                List<QuoteAssembly> quoteAssemblyCodeOperationList = _quoteAssemblyManager.FindQuoteAssemblyOperationByQuoteIdAndParentQuoteAssemblyIdSequenceOnly(_masterQuote.Id, parentQuoteAssemblyId);

                if (quoteAssemblyCodeOperationList != null)
                {
                    sequenceNumberComboBox.ItemsSource = new ObservableCollection<QuoteAssembly>(quoteAssemblyCodeOperationList);
                }
            }

            // The columns are set up even when no list was found, so the drop-down layout is
            // always present.
            SetupSequenceNumberComboBox();

            base.IsProcessing = false;
        }

        /// <summary>
        /// The closed box shows the combined SequenceNumberAndOperationDescription text, while the
        /// drop-down grid shows two columns: sequence number and operation name.
        /// </summary>
        private void SetupSequenceNumberComboBox()
        {
            sequenceNumberComboBox.DisplayMemberPath = "SequenceNumberAndOperationDescription";
            sequenceNumberComboBox.Columns.Clear();
            // Insertion index for the columns, so they land at positions 0 and then 1.
            int executed = 0;

            //Prepare Column Setup
            LorraniaDataGridTextColumn sequenceNumberDataGridTextColumn = new LorraniaDataGridTextColumn();
            sequenceNumberDataGridTextColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "SequenceNumber"));
            sequenceNumberDataGridTextColumn.ColumnMode = ColumnMode.Fixed;
            sequenceNumberDataGridTextColumn.Binding = new Binding("SequenceNumber");
            sequenceNumberDataGridTextColumn.Width = DataGridLength.Auto;

            sequenceNumberComboBox.Columns.Insert(executed, sequenceNumberDataGridTextColumn);
            executed++;

            LorraniaDataGridTextColumn operationNameDataGridTextColumn = new LorraniaDataGridTextColumn();
            operationNameDataGridTextColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Operation"));
            operationNameDataGridTextColumn.ColumnMode = ColumnMode.Fixed;
            operationNameDataGridTextColumn.Binding = new Binding("Operation.Name");
            operationNameDataGridTextColumn.Width = DataGridLength.Auto;

            sequenceNumberComboBox.Columns.Insert(executed, operationNameDataGridTextColumn);
            executed++;
        }

        #region Data Process

        /// <summary>
        /// Builds a new assembly for the component quote with a quantity of 1 and Pull and Lock
        /// off.
        /// </summary>
        protected override void CreateData()
        {
            this.QuoteAssembly = new QuoteAssembly();

            // The component quote is reloaded by Id rather than reusing the constructor's
            // instance, so the line refers to the stored record.
            QuoteAssembly.ItemQuote = _quoteManager.FindById(_itemQuote.Id);

            if (QuoteAssembly.ItemQuote != null)
            {
                // The item is loaded through ItemFK when the reloaded quote did not bring it
                // along; stock length and width then come from that item.
                if (QuoteAssembly.ItemQuote.Item == null && QuoteAssembly.ItemQuote.ItemFK != null)
                {
                    QuoteAssembly.ItemQuote.Item = _itemManager.FindById((int)QuoteAssembly.ItemQuote.ItemFK);
                }

                //Copy Length and Width
                QuoteAssembly.StockLength = QuoteAssembly.ItemQuote.Item != null ? QuoteAssembly.ItemQuote.Item.StockLength : 0;
                QuoteAssembly.StockWidth = QuoteAssembly.ItemQuote.Item != null ? QuoteAssembly.ItemQuote.Item.StockWidth : 0;
            }


            QuoteAssembly.QuantityRequired = 1;
            QuoteAssembly.Pull = false;
            QuoteAssembly.Lock = false;
        }

        /// <summary>
        /// Binding paths resolve against the control's data context; the part number is a one-time
        /// text assignment, not a binding.
        /// </summary>
        protected override void SetBinding()
        {
            this.quoteNumberTextBox.SetBinding(TextBox.TextProperty, "Quote.QuoteNumber");
            this.partNumberTextBox.Text = QuoteAssembly.Quote.Item != null ? QuoteAssembly.Quote.Item.PartNumberExtend : String.Empty;
            this.revisionTextBox.SetBinding(TextBox.TextProperty, "Quote.Revision");
            this.descriptionTextBox.SetBinding(TextBox.TextProperty, "Quote.Item.Description");
            this.drawingNumberTextBox.SetBinding(TextBox.TextProperty, "Quote.Item.DrawingNumber");
            this.drawingRevisionTextBox.SetBinding(TextBox.TextProperty, "Quote.Item.DrawingRevision");
            this.quantityRequiredTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "QuantityRequired");

            this.pullCheckBox.SetBinding(CheckBox.IsCheckedProperty, "Pull");

            this.productItemTextBox.SetBinding(TextBox.TextProperty, "ProductItem");

            //Setup the sequence number combo box
            for (int i = 0; i < sequenceNumberComboBox.Items.Count; i++)
            {
                QuoteAssembly optionQuoteAssembly = sequenceNumberComboBox.Items[i] as QuoteAssembly;
                if (optionQuoteAssembly.SequenceNumber == this.QuoteAssembly.SequenceNumber)
                {
                    sequenceNumberComboBox.SelectedIndex = i;
                    break;
                }
            }

            this.productOrderTextBox.SetBinding(TextBox.TextProperty, "ProductOrder");
        }

        #endregion

        #region Set Authorization for Main Buttons

        /// <summary>
        /// Save requires the modify privilege to be exactly true; Reset is available only while
        /// editing and with that same privilege.
        /// </summary>
        protected override void SetMainButtonsStatus()
        {
            this.saveButton.IsEnabled = (this.MaintenancePermission.ModifyPrivilege == true);

            if (!this.IsEdit)
                this.resetButton.IsEnabled = false;
            else
                this.resetButton.IsEnabled = (this.MaintenancePermission.ModifyPrivilege == true);
        }

        /// <summary>
        /// Reloads the stored version of an existing assembly by Id; new or non-assembly data
        /// yields null.
        /// </summary>
        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            BusinessEntityBase returnData = null;
            QuoteAssembly existItem = existData as QuoteAssembly;

            if (existItem != null && !existItem.IsNew && _quoteAssemblyManager != null)
            {
                returnData = _quoteAssemblyManager.FindById(existItem.Id);
            }
            return returnData;
        }

        #endregion

        /// <summary>
        /// A null Pull becomes false, so the check box binding receives a definite value when an
        /// existing line is opened.
        /// </summary>
        protected override void CorrectOpenData()
        {
            if (QuoteAssembly.Pull == null)
            {
                QuoteAssembly.Pull = false;
            }
        }

        /// <summary>
        /// Returns the user's answer to the save confirmation.
        /// </summary>
        protected override bool ConfirmSave()
        {
            return UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("Common", "SaveConfirmationDialogMessage"));
        }
        /// <summary>
        /// Returns false only when an exception is caught and reported; every other path clears
        /// IsEdit and returns true.
        /// </summary>
        protected override bool SaveData()
        {
            if (QuoteAssembly != null && _quoteAssemblyManager != null)
            {
                base.IsProcessing = true;

                try
                {
                    List<QuoteAssembly> quoteAssemblyList = null;
                    // The master and the parent chain are reloaded from the managers, so the saved
                    // graph starts from stored state rather than from the constructor's instances.
                    Lorrania.BusinessObjects.Quote master = _quoteManager.FindById(_masterQuote.Id);
                    QuoteAssembly parent = null;
                    Lorrania.BusinessObjects.Quote masterParent = null;

                    // ParentQuote is set to the quote of the parent assembly's component, loaded
                    // separately from the parent assembly itself.
                    if (_parentQuoteAssembly != null)
                    {
                        parent = _quoteAssemblyManager.FindById(_parentQuoteAssembly.Id);
                        if (parent.ItemQuote != null)
                        {
                            masterParent = _quoteManager.FindById(parent.ItemQuote.Id);
                        }
                    }

                    Lorrania.BusinessObjects.Quote itemBindQuote = QuoteAssembly.ItemQuote;

                    // Only a new line copies the component quote's structure; editing changes this
                    // one assembly only.
                    if (QuoteAssembly.IsNew)
                    {
                        QuoteAssembly.MasterQuote = master;  //new
                        QuoteAssembly.ParentQuoteAssembly = parent; //new
                        QuoteAssembly.ParentQuote = masterParent; //new

                        //Create Quote Assembly from itemBindQuote
                        List<QuoteAssembly> itemOriginalQuoteAssemblyList = _quoteAssemblyManager.FindByQuoteId(itemBindQuote.Id);

                        if (itemOriginalQuoteAssemblyList != null)
                        {
                            // All formula variables of the component quote are loaded in one call
                            // and then split per assembly by QuoteAssemblyFK.
                            List<QuoteAssemblyFormulaVariable> itemOriginalQuoteAssemblyFormulaVariableList = _quoteAssemblyFormulaVariableManager.FindByQuoteId(itemBindQuote.Id);

                            if (itemOriginalQuoteAssemblyFormulaVariableList != null)
                            {
                                int totalItemQuoteAssembly = itemOriginalQuoteAssemblyList.Count;

                                for (int i = 0; i < totalItemQuoteAssembly; i++)
                                {
                                    QuoteAssembly currentQuoteAssembly = itemOriginalQuoteAssemblyList[i];

                                    //Run Quote Assembly Formula List
                                    List<QuoteAssemblyFormulaVariable> currentQuoteAssemblyRunQuoteAssemblyFormulaVariableList
                                        = itemOriginalQuoteAssemblyFormulaVariableList.Where(quoteAssemblyFormulaVariable1 => quoteAssemblyFormulaVariable1.QuoteAssemblyFK == currentQuoteAssembly.Id
                                                                                                                          && quoteAssemblyFormulaVariable1.FormulaType == true).ToList();

                                    if (currentQuoteAssemblyRunQuoteAssemblyFormulaVariableList != null)
                                    {
                                        currentQuoteAssembly.RunQuoteAssemblyFormulaVariableList = new ObservableCollection<QuoteAssemblyFormulaVariable>(currentQuoteAssemblyRunQuoteAssemblyFormulaVariableList);
                                    }
                                    if (currentQuoteAssembly.RunQuoteAssemblyFormulaVariableList == null)
                                    {
                                        currentQuoteAssembly.RunQuoteAssemblyFormulaVariableList = new ObservableCollection<QuoteAssemblyFormulaVariable>();
                                    }

                                    //Setup Quote Assembly Formula List
                                    List<QuoteAssemblyFormulaVariable> currentQuoteAssemblySetupQuoteAssemblyFormulaVariableList
                                        = itemOriginalQuoteAssemblyFormulaVariableList.Where(quoteAssemblyFormulaVariable1 => quoteAssemblyFormulaVariable1.QuoteAssemblyFK == currentQuoteAssembly.Id
                                                                                                                              && quoteAssemblyFormulaVariable1.FormulaType == false).ToList();

                                    if (currentQuoteAssemblySetupQuoteAssemblyFormulaVariableList != null)
                                    {
                                        currentQuoteAssembly.SetupQuoteAssemblyFormulaVariableList = new ObservableCollection<QuoteAssemblyFormulaVariable>(currentQuoteAssemblySetupQuoteAssemblyFormulaVariableList);
                                    }
                                    if (currentQuoteAssembly.SetupQuoteAssemblyFormulaVariableList == null)
                                    {
                                        currentQuoteAssembly.SetupQuoteAssemblyFormulaVariableList = new ObservableCollection<QuoteAssemblyFormulaVariable>();
                                    }
                                }
                            }
                        }

                        quoteAssemblyList = new List<QuoteAssembly>();

                        //Copy From itemOriginalQuoteAssemblyList
                        QuoteAssembly.CopyQuoteAssembly(itemOriginalQuoteAssemblyList, quoteAssemblyList, null, QuoteAssembly);

                        quoteAssemblyList.Add(QuoteAssembly);
                    }

                    // Complete is reached only when the save calls return without throwing.
                    using (LorraniaTransaction lorraniaTransaction = new LorraniaTransaction())
                    {
                        // The base IsNew decides the path, while quoteAssemblyList exists only
                        // when the assembly was new; the master's assembly list is replaced by a
                        // fresh collection holding just the copied lines, and the whole master is
                        // saved.
                        if (this.IsNew)
                        {
                            if (quoteAssemblyList != null)
                            {
                                master.QuoteAssemblyList = new ObservableCollection<QuoteAssembly>();

                                int totalItem = quoteAssemblyList.Count;

                                for (int i = 0; i < totalItem; i++)
                                {
                                    QuoteAssembly currentItem = quoteAssemblyList[i];
                                    currentItem.MasterQuote = master;
                                    master.AddQuoteAssembly(currentItem);
                                }

                                _quoteManager.Save(master);
                            }
                        }
                        else
                        {
                            // Existing line: only this assembly is saved, and its component
                            // structure is left as it is.
                            _quoteAssemblyManager.Save(QuoteAssembly);
                        }

                        lorraniaTransaction.Complete();
                    }
                }
                catch (Exception ex)
                {
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", ex.ToString()));

                    base.IsProcessing = false;
                    return false;
                }

                base.IsProcessing = false;
            }

            this.IsEdit = false;
            return true;
        }

        /// <summary>
        /// The sequence list is filled before the base create step, so the options exist when
        /// binding selects one.
        /// </summary>
        protected override void LoadControlsDataForCreateNew()
        {
            LoadSequenceNumberComboBoxData();
            base.LoadControlsDataForCreateNew();
        }

        /// <summary>
        /// When no parent was supplied, it is loaded through ParentQuoteAssemblyFK, so the sequence
        /// list below is filtered under the right parent and not at the top level.
        /// </summary>
        protected override void LoadControlsDataForOpenExist()
        {
            if (QuoteAssembly != null && _parentQuoteAssembly == null)
            {
                if (QuoteAssembly.ParentQuoteAssemblyFK != null)
                {
                    _parentQuoteAssembly = _quoteAssemblyManager.FindById((int)QuoteAssembly.ParentQuoteAssemblyFK);
                }
            }
            LoadSequenceNumberComboBoxData();
            base.LoadControlsDataForOpenExist();
        }

        #region Return Data Process

        /// <summary>
        /// Returns a fresh copy of the saved assembly by Id; it is null when the manager is missing
        /// or the working data is not a QuoteAssembly.
        /// </summary>
        protected override BusinessEntityBase GetReturnData(BusinessEntityBase workingData)
        {
            QuoteAssembly returnData = null;

            if (_quoteAssemblyManager != null)
            {
                QuoteAssembly existQuoteAssembly = workingData as QuoteAssembly;
                if (existQuoteAssembly != null)
                {
                    returnData = _quoteAssemblyManager.FindById(existQuoteAssembly.Id);
                }
            }
            return returnData;
        }

        #endregion
    }
}
