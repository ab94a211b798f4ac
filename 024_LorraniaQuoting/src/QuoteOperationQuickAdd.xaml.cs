/*
 * Provides a dialog for quickly adding several operations to a quote, where each entered operation
 * becomes a QuoteAssembly row in OperationCollection and the grid shows that collection. Entry is
 * keyboard driven: choosing an operation and pressing Enter or Tab moves to the setup time box,
 * then to the run time box, and from there CreateData builds the row, adds it, clears the inputs
 * and returns focus to the operation box. The same keys with no operation selected call Save
 * instead. CreateData fills the new row from the operation, the entered values and the operation's
 * setup and run formula variables, then calculates it. IsProcessing is raised while the code
 * changes data, so the grid's selection handler ignores those changes.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Collections.ObjectModel;
using Lorrania.Client.Controls;
using Lorrania.BusinessObjects;
using Lorrania.Resources;
using Lorrania.Client.Util;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.ServiceImpl;
using Lorrania.Controls;
#endregion

namespace Lorrania.Quoting
{	
	/// <summary>
	///  QuoteOperationQuickAdd - LorraniaMaintenanceDialogUserControl
	/// </summary>
	public partial class QuoteOperationQuickAdd : LorraniaMaintenanceDialogUserControl 
	{
		/// <summary>
		/// Managers are fetched from the factory in Initialize and cast to their concrete types;
		/// both stay null until Initialize has run.
		/// </summary>
		private OperationFormulaVariableManager _operationFormulaVariableManager = null;
        private QuoteAssemblyManager _quoteAssemblyManager = null;
        /// <summary>
        /// Quote passed to the constructor; CreateData reads its overhead rate type and
        /// CopyRunFormula reads its Item.
        /// </summary>
        private Lorrania.BusinessObjects.Quote _masterQuote = null;
        /// <summary>
        /// Row currently being built: created by CreateData, added to the collection by the run
        /// time key handler, and dropped by ResetData while the object itself stays in the
        /// collection.
        /// </summary>
        private QuoteAssembly _addQuoteAssembly = null;
        /// <summary>
        /// Last row the user selected in the grid, kept by the selection handler and removed by the
        /// delete handler.
        /// </summary>
        private QuoteAssembly _selectedQuoteAssembly = null;
		/// <summary>
		/// Source of the grid and of each new row's sequence number; it is public, so code holding
		/// the dialog can read the rows added so far.
		/// </summary>
		public ObservableCollection<QuoteAssembly> OperationCollection {get;set;}
		
		/// <summary> 
		/// Constructor that receives the quote the operations are added to. 
		/// </summary>
		public QuoteOperationQuickAdd(Lorrania.BusinessObjects.Quote quote)
		{
            // Stored before InitializeComponent, so the quote is already set when the dialog's
            // controls are built.
            _masterQuote = quote;
			this.InitializeComponent();
		}
		
		/// <summary>
		/// Method that initialize fields
		/// </summary>
		public override void Initialize()
		{
            // Creates the managers and the collection before base.Initialize continues the base
            // class setup, because the grid loading and row creation depend on them.
            _operationFormulaVariableManager = (OperationFormulaVariableManager)ManagerFactory.GetInstance().GetManager<Services.Maintenance.Service.IOperationFormulaVariableManager>();
            _quoteAssemblyManager = (QuoteAssemblyManager)ManagerFactory.GetInstance().GetManager<Services.Maintenance.Service.IQuoteAssemblyManager>();
			OperationCollection = new ObservableCollection<QuoteAssembly>();
			base.Initialize();
		}
		
		/// <summary>
		/// Method that loads the controls data
		/// </summary>
		protected override void LoadControlsData()
		{
			LoadOperationComboBoxData();
			base.LoadControlsData();
		}

		/// <summary>
		/// Method that load data in operation combo box from cache.
		/// </summary>
		private void LoadOperationComboBoxData()
		{			
			// Raised while the combo box is filled, so that selection changes caused by the load
			// are treated as work in progress.
			IsProcessing = true;
			
			// Fills the operation choices from the cached operation list, then sorts the view by
			// Name and shows Name as the item text.
			GenericUtil<Operation>.LoadComboBoxCachedData(CachedData.OperationList, operationComboBox.ComboBox);
            operationComboBox.ComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Name", System.ComponentModel.ListSortDirection.Ascending));
            operationComboBox.DisplayMemberPath = "Name";

			IsProcessing = false;
		}
		
		/// <summary>
		/// Setups the control with element data when the user creates a new item.
		/// </summary>
		protected override  void LoadControlsDataForCreateNew()
		{	
			// Creating new items here only binds the grid to OperationCollection, which starts
			// empty after Initialize.
			LoadOperationDataGrid();
		}
		
		/// <summary>
		/// Setups the control fo required when the user creates a new item.
		/// </summary>
		protected override void SetupControlsForCreateNew()
		{
            // Puts the cursor in the operation box, where the keyboard entry loop begins.
            operationComboBox.Focus();
			base.SetupControlsForCreateNew();
		}

		/// <summary>
		/// Method that load data in the grid
		/// </summary>
		private void LoadOperationDataGrid()
		{
			IsProcessing = true;
			// Clearing ItemsSource first makes the grid rebind even when the same collection
			// instance is assigned again, since setting a property to its current value does not
			// notify the grid.
			operationDataGrid.ItemsSource = null;
			operationDataGrid.ItemsSource = OperationCollection;
			// Columns are rebuilt on every load, and the flag stays raised so that selection
			// changes during rebinding do not replace _selectedQuoteAssembly.
			SetupOperationDataGrid();
			IsProcessing = false;
		}
		
		/// <summary>
		/// Setup operations grid columns.
		/// </summary>
		private void SetupOperationDataGrid()
		{
			// Sorting is turned off, so rows stay in collection order, which is the order of the
			// sequence numbers assigned by CreateData, and any earlier columns are cleared before
			// they are rebuilt.
			operationDataGrid.CanUserSortColumns = false;			
			operationDataGrid.Columns.Clear();

			// Each column is inserted at the running index, giving this left to right order:
			// sequence, name, setup time, setup cost, setup price, run time, run cost, run price.
			int indexColumn = 0;
			
			//Sequence number.
			LorraniaDataGridIntegerColumn sequenceNumberColumn = new LorraniaDataGridIntegerColumn();
			sequenceNumberColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "SequenceNumberShort"));
			sequenceNumberColumn.ColumnMode = Lorrania.Controls.ColumnMode.Read;
			sequenceNumberColumn.Binding = new System.Windows.Data.Binding("SequenceNumber");
			sequenceNumberColumn.Width = DataGridLength.Auto;
			
			operationDataGrid.Columns.Insert(indexColumn, sequenceNumberColumn);
			indexColumn ++;

			//Operation name.
			LorraniaDataGridTextColumn operationNameColumn = new LorraniaDataGridTextColumn();
			operationNameColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("QuoteOperation", "OperationNameDataGridColumnHeader"));
			operationNameColumn.ColumnMode = Lorrania.Controls.ColumnMode.Read;
			operationNameColumn.Binding = new System.Windows.Data.Binding("Operation.Name");
			operationNameColumn.Width = DataGridLength.Auto;
			
			operationDataGrid.Columns.Insert(indexColumn, operationNameColumn);
			indexColumn ++;

			//SetupTime.
			LorraniaDataGridQuantityColumn setupTimeColumn = new LorraniaDataGridQuantityColumn();
			setupTimeColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "SetupTime"));
			// Setup time and run time are the only columns in Write mode; every other column is
			// read only.
			setupTimeColumn.ColumnMode = Lorrania.Controls.ColumnMode.Write;
			setupTimeColumn.Binding = new System.Windows.Data.Binding("SetupTime");
			setupTimeColumn.Width = DataGridLength.Auto;
			
			operationDataGrid.Columns.Insert(indexColumn, setupTimeColumn);
			indexColumn ++;

			//SetupCost.
			LorraniaDataGridCurrencyColumn setupCostColumn = new LorraniaDataGridCurrencyColumn();
			setupCostColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "SetupCost"));
			setupCostColumn.ColumnMode = Lorrania.Controls.ColumnMode.Read;
			setupCostColumn.Binding = new System.Windows.Data.Binding("SetupCost");
			setupCostColumn.Width = DataGridLength.Auto;
			
			operationDataGrid.Columns.Insert(indexColumn, setupCostColumn);
			indexColumn ++;

			//SetupPrice.
			LorraniaDataGridCurrencyColumn setupPriceColumn = new LorraniaDataGridCurrencyColumn();
			setupPriceColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "SetupPrice"));
			setupPriceColumn.ColumnMode = Lorrania.Controls.ColumnMode.Read;
			setupPriceColumn.Binding = new System.Windows.Data.Binding("SetupPrice");
			setupPriceColumn.Width = DataGridLength.Auto;
			
			operationDataGrid.Columns.Insert(indexColumn, setupPriceColumn);
			indexColumn ++;

			//RunTime.
			LorraniaDataGridQuantityColumn runTimeColumn = new LorraniaDataGridQuantityColumn();
			runTimeColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "RunTime"));
			runTimeColumn.ColumnMode = Lorrania.Controls.ColumnMode.Write;
			runTimeColumn.Binding = new System.Windows.Data.Binding("RunTime");
			runTimeColumn.Width = DataGridLength.Auto;
			
			operationDataGrid.Columns.Insert(indexColumn, runTimeColumn);
			indexColumn ++;

			//RunCost.
			LorraniaDataGridCurrencyColumn runCostColumn = new LorraniaDataGridCurrencyColumn();
			runCostColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "RunCost"));;
			runCostColumn.ColumnMode = Lorrania.Controls.ColumnMode.Read;
			runCostColumn.Binding = new System.Windows.Data.Binding("RunCost");
			runCostColumn.Width = DataGridLength.Auto;
			
			operationDataGrid.Columns.Insert(indexColumn, runCostColumn);
			indexColumn ++;
			
			//RunPrice.
			LorraniaDataGridCurrencyColumn runPriceColumn = new LorraniaDataGridCurrencyColumn();
			runPriceColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "RunPrice"));
			runPriceColumn.ColumnMode = Lorrania.Controls.ColumnMode.Read;
			runPriceColumn.Binding = new System.Windows.Data.Binding("RunPrice");
			runPriceColumn.Width = DataGridLength.Auto;
			
			operationDataGrid.Columns.Insert(indexColumn, runPriceColumn);
			indexColumn ++;

			// Single selection matches the delete handler, which removes only the one row held in
			// _selectedQuoteAssembly.
			operationDataGrid.SelectionMode = DataGridSelectionMode.Single;
			operationDataGrid.ShowButtons(false, false, true);

			// Called after all columns exist, so the stored preferences see the complete set of
			// columns.
			this.operationDataGrid.LoadUserPreferences();
		}
		
		/// <summary>
		/// Method that let user delete rows from grid
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OperationDataGrid_Delete(object sender, System.Windows.RoutedEventArgs e) 
		{
			// Removes the last selected row; if that reference is null or no longer in the
			// collection, Remove returns false and the grid does not change.
			OperationCollection.Remove(_selectedQuoteAssembly);
		}
		
		/// <summary>
		/// Method that let user change the selected item when grid selection is changed.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OperationDataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			// Skips updates while IsProcessing is set, so rebinding and row creation leave the
			// stored selection as it was.
			if (!IsProcessing) 
			{
				_selectedQuoteAssembly = operationDataGrid.SelectedItem as QuoteAssembly;
			}
		}
		
		/// <summary>
		/// Method that moves to the setup time when an operation is selected, otherwise saves data
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OperationComboBox_KeyDown(object sender, KeyEventArgs e)
		{
			// Key.Enter and Key.Return share one value in WPF, so this test comes down to Enter or
			// Tab.
			if (e.Key == Key.Enter || e.Key == Key.Return || e.Key == Key.Tab)
			{	
				// When an operation is chosen, entry continues at the setup time box; when none is
				// chosen, the keypress ends entry by calling Save.
				if(operationComboBox.ComboBox.SelectedItem != null)
				{
					setUpTimeTextBox.Focus();
				}
				else
				{
					Save();
				}
			}
		}
		
		/// <summary>
		/// Actions of CreateData
		/// </summary>
		protected override void CreateData()
		{
			// The selected operation drives the new row; its sequence number is one past the
			// current row count, so with three rows in the grid the new row gets 4.
			Operation operation = operationComboBox.ComboBox.SelectedItem as Operation;
			IsProcessing = true;
			_addQuoteAssembly = new QuoteAssembly();
			_addQuoteAssembly.Operation = operation;
			_addQuoteAssembly.SequenceNumber = OperationCollection.Count + 1;
			// CopyFromOperation runs before the field assignments below, so the six time, cost and
			// price values from the text boxes, or 0 for an empty box, replace whatever it copied.
			_addQuoteAssembly.CopyFromOperation(operation);

            // The overhead rate type code comes from the master quote when it has one, and
            // otherwise the literal code is used.
            if (_masterQuote.OverheadRateType != null)
            {
                _addQuoteAssembly.OverheadRateTypeCode = _masterQuote.OverheadRateType.Code;
            }
            else
            {
                _addQuoteAssembly.OverheadRateTypeCode = "001";
            }

			// Each empty box gives 0 instead of null. For example, an empty setup time box and a
			// run time of 2.5 give SetupTime 0 and RunTime 2.5.
			if (setUpTimeTextBox.Value != null)
			{
				_addQuoteAssembly.SetupTime = (decimal)setUpTimeTextBox.Value;
			}
			else
			{
				_addQuoteAssembly.SetupTime = 0;
			}
			
			if (setupCostTextBox.Value != null)
			{
				_addQuoteAssembly.SetupCost = (decimal)setupCostTextBox.Value;
			}
			else
			{
				_addQuoteAssembly.SetupCost = 0;
			}

			if (setupPriceTextBox.Value != null)
			{
				_addQuoteAssembly.SetupPrice = (decimal)setupPriceTextBox.Value;
			}
			else
			{
				_addQuoteAssembly.SetupPrice = 0;
			}

			if (runTimeTextBox.Value != null)
			{
				_addQuoteAssembly.RunTime = (decimal)runTimeTextBox.Value;
			}
			else
			{
				_addQuoteAssembly.RunTime = 0;
			}
			
			if (runCostTextBox.Value != null)
			{
				_addQuoteAssembly.RunCost = (decimal)runCostTextBox.Value;
			}
			else
			{
				_addQuoteAssembly.RunCost = 0;
			}

			if (runPriceTextBox.Value != null)
			{
				_addQuoteAssembly.RunPrice = (decimal)runPriceTextBox.Value;
			}
			else
			{
				_addQuoteAssembly.RunPrice = 0;
			}

            // Batch size is always 1 for quick-added rows.
            _addQuoteAssembly.BatchSize = 1;

			// Unattended settings are only defaulted when they are still null after
			// CopyFromOperation, so a value copied from the operation is kept.
			if(_addQuoteAssembly.UnattendedOperation == null) 
			{
				_addQuoteAssembly.UnattendedOperation = false;
				_addQuoteAssembly.UnattendedPercentage = 0;
			}
				
			_addQuoteAssembly.DoNotUseDeliverySchedule = false;
			// The flag is lowered before the copy methods because each of them raises it and then
			// lowers it on return; it is raised again afterwards so the calculations also run in
			// processing state.
			IsProcessing = false;
			CopySetupFormula();
			CopyRunFormula();
			IsProcessing = true;
			
			// Calculation comes after the formula copies, so setup and run are computed from the
			// fresh variable lists and the cached lookup table values.
			_addQuoteAssembly.CalculateSetup(CachedData.LookupTableValueList);
			_addQuoteAssembly.CalculateRun(CachedData.LookupTableValueList);
			_addQuoteAssembly.IsChanged = true;

			IsProcessing = false;
		}

		/// <summary>
		/// Copies the set up variable values from the operation to the quote.
		/// </summary>
		private void CopySetupFormula()
		{
			// Parameter validation.
			if(_addQuoteAssembly == null) 
				return;
				
			// Delete Quote assembly's setup variables.
			while(true) 
			{
				// Removes variables one at a time from the end through the assembly's own delete
				// method, reading the count again on every pass until the list is empty.
				int count = _addQuoteAssembly.SetupQuoteAssemblyFormulaVariableList.Count;
				if(count == 0) 
				{ 
					break; 
				}			    

				_addQuoteAssembly.DeleteSetupQuoteAssemblyFormulaVariable(_addQuoteAssembly.SetupQuoteAssemblyFormulaVariableList[count - 1]);
			}
			
			// Validates if the asembly contains set up variables.
			if(_addQuoteAssembly.SetupOperationFormula == null || _operationFormulaVariableManager == null)
				return;
			
			IsProcessing = true;
			
			// The formula text is copied from the operation's setup formula onto the row.
			_addQuoteAssembly.SetupFormula = _addQuoteAssembly.SetupOperationFormula.Formula;
			
			// A new row owns its variables directly; a row that is already stored is loaded again
			// by Id, and the loaded copy becomes the variables' owner.
			QuoteAssembly parent = _addQuoteAssembly;
			
			// Find the QuoteAssembly Entity.
			if(!_addQuoteAssembly.IsNew) 
				parent = _quoteAssemblyManager.FindById(_addQuoteAssembly.Id);
			
			// One quote variable is built for each variable defined on the operation's setup
			// formula, in the order the manager returns them.
			List<OperationFormulaVariable> operationFormulaVariableList = _operationFormulaVariableManager.FindByFormulaId(_addQuoteAssembly.SetupOperationFormula.Id);
		    for(int i = 0, length = operationFormulaVariableList.Count; i < length; i++) 
		    {
		        OperationFormulaVariable operationFormulaVariable = operationFormulaVariableList[i];
					
					QuoteAssemblyFormulaVariable quoteAssemblyFormulaVariable = new QuoteAssemblyFormulaVariable();
					quoteAssemblyFormulaVariable.QuoteAssembly = parent;
					quoteAssemblyFormulaVariable.OperationFormulaVariable = operationFormulaVariable;
					
					if(operationFormulaVariable.DefaultLookupTable != null)
					{
						quoteAssemblyFormulaVariable.LookupTable = operationFormulaVariable.DefaultLookupTable;
					}
					else
					{
						quoteAssemblyFormulaVariable.LookupTable = null;
					}

					// A default value goes to VariableLookupValue when the variable has a lookup
					// table type and to VariableValue otherwise; with no default, the lookup value
					// is null and the value is 0.
					if(operationFormulaVariable.DefaultValue != null)
					{
						if (operationFormulaVariable.LookupTableType != null) 
						{
							quoteAssemblyFormulaVariable.VariableLookupValue = operationFormulaVariable.DefaultValue;
						}
						else 
						{
							quoteAssemblyFormulaVariable.VariableValue = operationFormulaVariable.DefaultValue;
						}
					}
					else 
					{
						quoteAssemblyFormulaVariable.VariableLookupValue = null;
						quoteAssemblyFormulaVariable.VariableValue = 0;
					}

					// FormulaType false marks a setup variable; CopyRunFormula sets true for run
					// variables.
					quoteAssemblyFormulaVariable.FormulaType = false;
					quoteAssemblyFormulaVariable.IsChanged = true;

					// Add Autocommunication list.
					_addQuoteAssembly.AddSetupQuoteAssemblyFormulaVariable(quoteAssemblyFormulaVariable);
				}
			
			IsProcessing = false;
		}

		/// <summary>
		/// Copy the run variable values from the general fields, the operation to the quote.
		/// </summary>
		private void CopyRunFormula()
		{
			// Parameter validation.
			if(_addQuoteAssembly == null) 
				return;
				
			// Delete Quote assembly's run variables.
			while(true) 
			{
				// Empties the run variable list in the same way as the setup list, deleting the
				// last entry until none are left.
				int count = _addQuoteAssembly.RunQuoteAssemblyFormulaVariableList.Count;
				if(count == 0) 
				{ 
					break; 
				}			    

				_addQuoteAssembly.DeleteRunQuoteAssemblyFormulaVariable(_addQuoteAssembly.RunQuoteAssemblyFormulaVariableList[count - 1]);
			}			
			
			// Validates if the asembly contains run variables.
			if(_addQuoteAssembly.RunOperationFormula == null || _operationFormulaVariableManager == null)
				return;
			
			IsProcessing = true;
			
			_addQuoteAssembly.RunFormula = _addQuoteAssembly.RunOperationFormula.Formula;

				QuoteAssembly parent = _addQuoteAssembly;
				
				if(!_addQuoteAssembly.IsNew)
					parent = _quoteAssemblyManager.FindById(_addQuoteAssembly.Id);
				
				// Each run variable is built like the setup variables, and then it may be given a
				// value from the quote's item.
				List<OperationFormulaVariable> operationFormulaVariableList = _operationFormulaVariableManager.FindByFormulaId(_addQuoteAssembly.RunOperationFormula.Id);
			    for(int i = 0, length = operationFormulaVariableList.Count; i < length; i++) 
			    {
			        OperationFormulaVariable operationFormulaVariable = operationFormulaVariableList[i];	
					
					QuoteAssemblyFormulaVariable quoteAssemblyFormulaVariable = new QuoteAssemblyFormulaVariable();
					quoteAssemblyFormulaVariable.QuoteAssembly = parent;
					quoteAssemblyFormulaVariable.OperationFormulaVariable = operationFormulaVariable;
					
					if(operationFormulaVariable.DefaultLookupTable != null)
					{
						quoteAssemblyFormulaVariable.LookupTable = operationFormulaVariable.DefaultLookupTable;
					}
					else
					{
						quoteAssemblyFormulaVariable.LookupTable = null;
					}

					if(operationFormulaVariable.DefaultValue != null) 
					{
						if(operationFormulaVariable.LookupTableType != null)
						{
							quoteAssemblyFormulaVariable.VariableLookupValue = operationFormulaVariable.DefaultValue;
						}
						else 
						{
							quoteAssemblyFormulaVariable.VariableValue = operationFormulaVariable.DefaultValue;
						}
					}
					else 
					{
						quoteAssemblyFormulaVariable.VariableLookupValue = null;
						quoteAssemblyFormulaVariable.VariableValue = 0;
					}

					// When the quote has an Item and the variable's type code matches one of the
					// codes listed, VariableValue is replaced by the matching Item property. For
					// example, a default of 3 with code "010" becomes Item.PartWidth. Codes not
					// listed keep the default, and a VariableLookupValue set above is left as it
					// was.
					if(_masterQuote.Item != null && operationFormulaVariable.OperationFormulaVariableType != null && operationFormulaVariable.OperationFormulaVariableType.Code != null) 
					{
						string code = operationFormulaVariable.OperationFormulaVariableType.Code;
						if(code.Equals("005")) 
						{
							quoteAssemblyFormulaVariable.VariableValue = _masterQuote.Item.CutTime;
						}
						else if(code.Equals("006")) 
						{
							quoteAssemblyFormulaVariable.VariableValue = _masterQuote.Item.CutLength;
						}
						else if(code.Equals("007")) 
						{
							quoteAssemblyFormulaVariable.VariableValue = _masterQuote.Item.Pierces;
						}
						else if(code.Equals("008")) 
						{
							quoteAssemblyFormulaVariable.VariableValue = _masterQuote.Item.Tools;
						}
						else if(code.Equals("009")) 
						{
							quoteAssemblyFormulaVariable.VariableValue = _masterQuote.Item.TurrentChanges;
						}
						else if(code.Equals("010")) 
						{
							quoteAssemblyFormulaVariable.VariableValue = _masterQuote.Item.PartWidth;
						}
						else if(code.Equals("011"))
						{
							quoteAssemblyFormulaVariable.VariableValue = _masterQuote.Item.PartLength;
						}
						else if(code.Equals("013"))
						{
							quoteAssemblyFormulaVariable.VariableValue = _masterQuote.Item.PartArea;
						}
						else if(code.Equals("014"))
						{
							quoteAssemblyFormulaVariable.VariableValue = _masterQuote.Item.Thickness;
						}
					}	
					
					// Marks the variable as a run variable and as changed before it is added to
					// the row's run list.
					quoteAssemblyFormulaVariable.FormulaType = true;
					quoteAssemblyFormulaVariable.IsChanged = true;

					// Add Autocommunication list.
					_addQuoteAssembly.AddRunQuoteAssemblyFormulaVariable(quoteAssemblyFormulaVariable);
				}
			
			IsProcessing = false;
		}

		/// <summary>
		/// Method that moves the focus to the run time
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void SetUpTimeTextBox_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.Key == Key.Enter || e.Key == Key.Return || e.Key == Key.Tab)
			{		
				// Setup time leads straight to run time; the setup cost and price boxes are
				// skipped by this keyboard path.
				runTimeTextBox.Focus();				
			}
		}
				
		/// <summary>
		/// Method that adds the entered operation to the grid
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void RunTimeTextBox_KeyDown(object sender, KeyEventArgs e)
		{
			// Enter or Tab in the run time box completes the row the user is entering.
			if (e.Key == Key.Enter || e.Key == Key.Return || e.Key == Key.Tab)
			{
				QuoteAssembly addedUnit = null;
				
				if(_addQuoteAssembly != null)
				{
					OperationCollection.Where(o => o.Id == _addQuoteAssembly.Id).FirstOrDefault();
				}
				
				if(addedUnit == null)
				{
					// Builds the row from the current inputs and appends it, so the grid shows it
					// at once through the observable collection.
					CreateData();
					OperationCollection.Add(_addQuoteAssembly);
				}
				else
				{
					int i = OperationCollection.IndexOf(addedUnit);
					OperationCollection.RemoveAt(i);
					OperationCollection.Insert(i, _addQuoteAssembly);
				}
				
				// Clears the inputs and the row reference, then returns focus to the operation box
				// so the next operation can be entered.
				ResetData();
                operationComboBox.Focus();
			}
		}
		
		/// <summary>
		/// Method that reset controls values
		/// </summary>
		protected override void ResetData()
		{
            // Sets the combo box and all six value boxes back to empty, so the next CreateData
            // starts from blank inputs.
            operationComboBox.ComboBox.SelectedItem = null;
			setUpTimeTextBox.Value = null;
			setupCostTextBox.Value = null;
			setupPriceTextBox.Value = null;
			runTimeTextBox.Value = null;
			runCostTextBox.Value = null;
			runPriceTextBox.Value = null;
			
			// Only the reference is dropped; the row that was added stays in OperationCollection.
			_addQuoteAssembly = null;
		}

		/// <summary>
		/// Method that closes the maintenance
		/// </summary> 
		protected override void EndSaveData()
		{
			// Sets the OK result first and then passes control to EndDeleteData from the base
			// class.
			this.DialogResult = System.Windows.Forms.DialogResult.OK;
			EndDeleteData(); 
		}
	}
}
