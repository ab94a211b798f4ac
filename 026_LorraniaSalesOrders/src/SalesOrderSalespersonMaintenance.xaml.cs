/*
 * Edits one salesperson assignment on a sales order. A combo box lists parties from the current
 * division's cache and a decimal box holds the commission, both bound to the working
 * SalesOrderSalesperson. The customer given to the constructor supplies its own salesperson links,
 * and these prefill the commission when a salesperson is picked. The dialog base class drives the
 * lifecycle through the overridden hooks. GetData decides whether the record is copied or reloaded
 * from the service.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Lorrania.BusinessObjects;
using Lorrania.Client.Controls;
using Lorrania.Client.Util;
using Lorrania.Controls;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Services.SalesOrders.Service;

namespace Lorrania.SalesOrders
{
	/// <summary>
	/// Interaction logic for SalesOrderSalespersonMaintenance.xaml
	/// </summary>
	public partial class SalesOrderSalespersonMaintenance : LorraniaMaintenanceDialogUserControl
	{
		/// <summary>
		/// Both managers are fetched in Initialize rather than the constructor. GetData checks the
		/// sales order manager for null and returns null for saved records while it is unset.
		/// </summary>
		private IPartySalespersonManager _partySalespersonManager;
		private ISalesOrderSalespersonManager _salesOrderSalesPersonManager;

		/// <summary>
		/// Holds the customer's salesperson links, filled in SetupControls. Each entry's
		/// SalespersonFK is matched against the chosen Party's Id to find a default commission.
		/// </summary>
		private List<PartySalesperson> _partySalespersonList;

		private Party _customer;

		/// <summary>
		/// A typed view over the base class's WorkingData. Reading it yields null when the working
		/// data is of another type.
		/// </summary>
		public SalesOrderSalesperson SalesOrderSalesperson
		{
			get 
			{
				return this.WorkingData as SalesOrderSalesperson;
			}
			set
			{
				this.WorkingData = value;
			}
		}

		public SalesOrderSalespersonMaintenance(SalesOrderSalesperson currentSalesOrderSalesperson, Party customer)
		{
			// EditData and the customer are stored before InitializeComponent, so both are in
			// place before the XAML-defined controls exist.
			this.EditData = currentSalesOrderSalesperson;

			_customer = customer;

			InitializeComponent();
		}

		public override void Initialize()
		{
			_partySalespersonManager = ManagerFactory.GetInstance().GetManager<IPartySalespersonManager>();
			_salesOrderSalesPersonManager = ManagerFactory.GetInstance().GetManager<ISalesOrderSalespersonManager>();

			base.Initialize();
		}

		protected override void LoadControlsData()
		{
			this.LoadSalesPersonComboBoxData();

			base.LoadControlsData();
		}

		protected override void SetupControls()
		{
			_partySalespersonList = _partySalespersonManager.FindByPartyId(_customer.Id);
		}

		private void LoadSalesPersonComboBoxData()
		{
			this.IsProcessing = true;

			GenericUtil<Party>.LoadSalespersonComboBoxCachedData(CachedData.PartyFromCurrentDivisionList
					, this.salespersonComboBox.ComboBox);

			// The sort is applied to the items view, so entries appear alphabetically by Name
			// without reordering the cached list itself.
			this.salespersonComboBox.ComboBox.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));

			this.salespersonComboBox.DisplayMemberPath = "Name";
			
			this.IsProcessing = false;
		}

		protected override void CreateData()
		{
			this.SalesOrderSalesperson = new SalesOrderSalesperson();
			this.SalesOrderSalesperson.CommisionPercentage = 0;
		}

		protected override void SetBinding()
		{
			this.salespersonComboBox.ComboBox.SetBinding(Selector.SelectedItemProperty, "Party");
			this.percentageTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "CommisionPercentage");
		}

		protected override void SetupControlsForCreateNew()
		{
			this.IsProcessing = true;

			// With an empty combo, nothing is preselected and the commission stays at the 0 set in
			// CreateData.
			if (this.salespersonComboBox.ComboBox.Items.Count > 0)
			{
				this.salespersonComboBox.ComboBox.SelectedIndex = 0;
				
				Party selectedSalesperson = this.salespersonComboBox.ComboBox.SelectedItem as Party;
				// Example: if the first sorted party has Id 7 and the customer has a link with
				// SalespersonFK 7 and CommissionPercentage 5, the box shows 5. With no matching
				// link the box is left unchanged.
				var partySalesperson = _partySalespersonList.Where(partySalesperson1 => partySalesperson1.SalespersonFK == selectedSalesperson.Id).FirstOrDefault();

				if (partySalesperson != null)
				{
					this.percentageTextBox.Value = partySalesperson.CommissionPercentage;
				}
			}

			this.IsProcessing = false;

			this.salespersonComboBox.Focus();

			base.SetupControlsForCreateNew();
		}

		protected override void SetMainButtonsStatus()
		{
			if (!this.IsEdit)
			{
				this.resetButton.IsEnabled = false;
			}
			else
			{
				this.resetButton.IsEnabled = true;
			}
		}

		/// <summary>
		/// Returns the data object to work with.
		/// For new data, a copy of the given object is returned.
		/// For existing data, the object is reloaded from the service.
		/// </summary>
		/// <param name="existData"></param>
		/// <returns></returns>
		protected override BusinessEntityBase GetData(BusinessEntityBase existData)
		{
			BusinessEntityBase result = null;

			var currentData = existData as SalesOrderSalesperson;

			if (currentData != null)
			{
				// An unsaved record has nothing to reload, so edits go to a separate copy that
				// includes children, not to the object passed in.
				if (currentData.IsNew)
				{
					var newEditData = new SalesOrderSalesperson();
					newEditData.CopyIncludeChildrenFrom(currentData);
					
					result = newEditData;
				}
				else
				{
					// Saved records are fetched fresh by Id. Null is returned when the manager is
					// unset or the input is not a SalesOrderSalesperson.
					if (_salesOrderSalesPersonManager != null)
					{
						result = _salesOrderSalesPersonManager.FindById(currentData.Id);
					}
				}
			}

			return result;
		}


		protected override void SetupControlsForOpenExist()
		{
			this.salespersonComboBox.ComboBox.Focus();

			base.SetupControlsForOpenExist();
		}

		/// <summary>
		/// On a selection change, the customer's default commission for the newly chosen
		/// salesperson overwrites whatever the box held.
		/// </summary>
		private void SalespersonComboBox_Changed(object sender, RoutedPropertyChangedEventArgs<object> e)
		{
			Party selectedSalesperson = this.salespersonComboBox.ComboBox.SelectedItem as Party;

			// Clearing the selection leaves the commission untouched.
			if (selectedSalesperson == null)
			{
				return;
			}

			var partySalesperson = _partySalespersonList.Where(partySalesperson1 => partySalesperson1.SalespersonFK == selectedSalesperson.Id).FirstOrDefault();

			if (partySalesperson != null)
			{
				this.percentageTextBox.Value = partySalesperson.CommissionPercentage;
			}
		}



	}
}
