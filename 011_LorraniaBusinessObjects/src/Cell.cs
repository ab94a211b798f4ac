/*
 * Maps rows of dbo.Cell for LINQ to SQL in the style of the other entities: identity key,
 * notifying setters, rowversion LastAccess and the associations that the other entities declare
 * towards it.
 */
namespace Lorrania.BusinessObjects
{
	using System;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.ComponentModel;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;

	[Table(Name = "dbo.Cell")]
	public partial class Cell : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Shared by every instance: the empty property name tells LINQ to SQL's change tracker
		/// that the whole entity is about to change, so one cached object serves all setters.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _CellPK;
		private int? _DivisionFK;
		private string _Name;
		private bool _Active;
		private string _Description;
		private string _Comment;
		private Binary _LastAccess;
		/// <summary>
		/// Holds the parent Division once it has been loaded or assigned; the Division setter keeps
		/// DivisionFK in step with it.
		/// </summary>
		private EntityRef<Division> _Division;
		private EntitySet<WorkOrderRelease> _WorkOrderReleases;
		private EntitySet<WorkOrder> _WorkOrders;
		private EntitySet<CellMachine> _CellMachines;

		public Cell()
		{
			_Division = default(EntityRef<Division>);
			// Each child set gets attach and detach callbacks, so adding a row to the set points
			// that row's Cell here and removing it clears that reference.
			_WorkOrderReleases = new EntitySet<WorkOrderRelease>(new Action<WorkOrderRelease>(attach_WorkOrderReleases), new Action<WorkOrderRelease>(detach_WorkOrderReleases));
			_WorkOrders = new EntitySet<WorkOrder>(new Action<WorkOrder>(attach_WorkOrders), new Action<WorkOrder>(detach_WorkOrders));
			_CellMachines = new EntitySet<CellMachine>(new Action<CellMachine>(attach_CellMachines), new Action<CellMachine>(detach_CellMachines));
		}

		[Column(Storage = "_CellPK", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true, UpdateCheck = UpdateCheck.Never)]
		public int CellPK
		{
			get { return _CellPK; }
			set { if (_CellPK != value) { SendPropertyChanging(); _CellPK = value; SendPropertyChanged("CellPK"); } }
		}

		[Column(Storage = "_DivisionFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? DivisionFK
		{
			get { return _DivisionFK; }
			// Once the Division reference has been loaded or assigned, changing the raw key throws
			// ForeignKeyReferenceAlreadyHasValueException, so change Division instead; writing the
			// same value is a no-op and never throws.
			set { if (_DivisionFK != value) { if (_Division.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _DivisionFK = value; SendPropertyChanged("DivisionFK"); } }
		}

		[Column(Storage = "_Name", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string Name
		{
			get { return _Name; }
			set { if (_Name != value) { SendPropertyChanging(); _Name = value; SendPropertyChanged("Name"); } }
		}

		[Column(Storage = "_Active", DbType = "Bit NOT NULL", CanBeNull = false, UpdateCheck = UpdateCheck.Never)]
		public bool Active
		{
			get { return _Active; }
			set { if (_Active != value) { SendPropertyChanging(); _Active = value; SendPropertyChanged("Active"); } }
		}

		[Column(Storage = "_Description", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string Description
		{
			get { return _Description; }
			set { if (_Description != value) { SendPropertyChanging(); _Description = value; SendPropertyChanged("Description"); } }
		}

		[Column(Storage = "_Comment", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string Comment
		{
			get { return _Comment; }
			set { if (_Comment != value) { SendPropertyChanging(); _Comment = value; SendPropertyChanged("Comment"); } }
		}

		[Column(Storage = "_LastAccess", AutoSync = AutoSync.Always, DbType = "rowversion", IsDbGenerated = true, IsVersion = true, UpdateCheck = UpdateCheck.Never)]
		public Binary LastAccess
		{
			get { return _LastAccess; }
			set { if (_LastAccess != value) { SendPropertyChanging(); _LastAccess = value; SendPropertyChanged("LastAccess"); } }
		}

		[Association(Name = "Division_Cell", Storage = "_Division", ThisKey = "DivisionFK", OtherKey = "DivisionPK", IsForeignKey = true)]
		public Division Division
		{
			get { return _Division.Entity; }
			set
			{
				Division previousValue = _Division.Entity;
				// Also runs on the first assignment even when the value equals the current one
				// (for example null onto an untouched reference), which marks the reference as
				// assigned so later DivisionFK writes throw.
				if (previousValue != value || _Division.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						// The reference is cleared before the old parent's Cells.Remove, so a
						// callback that sets Division back to null finds nothing left to change.
						_Division.Entity = null;
						previousValue.Cells.Remove(this);
					}
					// Set before Cells.Add for the same reason: a callback that assigns this
					// Division again sees the same value and returns.
					_Division.Entity = value;
					if (value != null)
					{
						value.Cells.Add(this);
						// Written to the field directly, bypassing the DivisionFK setter, which
						// would throw now that the reference is assigned.
						_DivisionFK = value.DivisionPK;
					}
					else
					{
						_DivisionFK = default(int?);
					}
					SendPropertyChanged("Division");
				}
			}
		}

		[Association(Name = "Cell_WorkOrderRelease", Storage = "_WorkOrderReleases", ThisKey = "CellPK", OtherKey = "CellFK")]
		public EntitySet<WorkOrderRelease> WorkOrderReleases
		{
			get { return _WorkOrderReleases; }
			// Assign replaces the contents of the existing set rather than the set itself, so the
			// attach and detach callbacks stay wired.
			set { _WorkOrderReleases.Assign(value); }
		}

		[Association(Name = "Cell_WorkOrder", Storage = "_WorkOrders", ThisKey = "CellPK", OtherKey = "CellFK")]
		public EntitySet<WorkOrder> WorkOrders
		{
			get { return _WorkOrders; }
			set { _WorkOrders.Assign(value); }
		}

		[Association(Name = "Cell_CellMachine", Storage = "_CellMachines", ThisKey = "CellPK", OtherKey = "CellFK")]
		public EntitySet<CellMachine> CellMachines
		{
			get { return _CellMachines; }
			set { _CellMachines.Assign(value); }
		}

		/// <summary>
		/// The list properties below carry no Column or Association attribute, so LINQ to SQL
		/// neither loads nor saves them; they hold in-memory CellMachine and User rows.
		/// </summary>
		private ObservableCollection<CellMachine> _cellMachineList = new ObservableCollection<CellMachine>();
		private ObservableCollection<CellMachine> _deletedCellMachineList = new ObservableCollection<CellMachine>();
		public ObservableCollection<CellMachine> CellMachineList
		{
			get { return _cellMachineList; }
			set
			{
				_cellMachineList = value;
				// Replacing the list always resets its companion deleted list: a new empty one for
				// a non-null list, and null when the list is set to null.
				_deletedCellMachineList = value != null ? new ObservableCollection<CellMachine>() : null;
			}
		}

		/// <summary>
		/// Read-only; callers add to the returned collection, which stays the same instance until
		/// CellMachineList is set again.
		/// </summary>
		public ObservableCollection<CellMachine> DeletedCellMachineList
		{
			get { return _deletedCellMachineList; }
		}

		private ObservableCollection<User> _employeeList = new ObservableCollection<User>();
		private ObservableCollection<User> _deletedEmployeeList = new ObservableCollection<User>();
		public ObservableCollection<User> EmployeeList
		{
			get { return _employeeList; }
			set
			{
				_employeeList = value;
				// Same rule as CellMachineList: assigning employees discards any Users gathered in
				// DeletedEmployeeList.
				_deletedEmployeeList = value != null ? new ObservableCollection<User>() : null;
			}
		}

		public ObservableCollection<User> DeletedEmployeeList
		{
			get { return _deletedEmployeeList; }
		}

		public event PropertyChangingEventHandler PropertyChanging;
		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void SendPropertyChanging()
		{
			if (PropertyChanging != null)
			{
				PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		protected virtual void SendPropertyChanged(string propertyName)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// Called by WorkOrderReleases when a row is added; the Changing notice is raised before
		/// that row's Cell is pointed here.
		/// </summary>
		private void attach_WorkOrderReleases(WorkOrderRelease entity)
		{
			SendPropertyChanging();
			entity.Cell = this;
		}

		private void detach_WorkOrderReleases(WorkOrderRelease entity)
		{
			SendPropertyChanging();
			entity.Cell = null;
		}

		private void attach_WorkOrders(WorkOrder entity)
		{
			SendPropertyChanging();
			entity.Cell = this;
		}

		private void detach_WorkOrders(WorkOrder entity)
		{
			SendPropertyChanging();
			entity.Cell = null;
		}

		/// <summary>
		/// Adding a CellMachine to CellMachines points its Cell here, and through CellMachine's
		/// setter its CellFK takes this CellPK.
		/// </summary>
		private void attach_CellMachines(CellMachine entity)
		{
			SendPropertyChanging();
			entity.Cell = this;
		}

		/// <summary>
		/// Removing a CellMachine from CellMachines sets its Cell to null, which also sets its
		/// CellFK to null.
		/// </summary>
		private void detach_CellMachines(CellMachine entity)
		{
			SendPropertyChanging();
			entity.Cell = null;
		}

		/// <summary>
		/// Maps the base class's generic key onto CellPK; a set goes through that setter and raises
		/// both events.
		/// </summary>
		public override int Id
		{
			get { return CellPK; }
			set { CellPK = value; }
		}
	}
}
