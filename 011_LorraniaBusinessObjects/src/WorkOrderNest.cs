/*
 * Maps one row of dbo.WorkOrderNest to a tracked LINQ to SQL entity. It carries dates, hours and
 * costs, a parent Division and WorkOrderNestStatus, and child Documents and WorkOrderPrograms.
 * Each parent link is kept twice, as a nullable key and as an entity reference. The reference
 * setters keep the key and the parent's child set in step, and the key setters refuse a change
 * once a reference is present. Apart from the mapped program set, the entity keeps an editable
 * local list of programs and a second list of the programs deleted from it. A UI can edit these
 * lists, and the changes are applied to the database later.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data.SqlTypes;

namespace Lorrania.BusinessObjects
{
	///<Summary>
	///WorkOrderNest
	///</Summary>
	[Table(Name="dbo.WorkOrderNest")]
	public partial class WorkOrderNest : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{

		/// <summary>
		/// One shared instance with an empty property name is raised before every change, so
		/// subscribers learn only that this entity is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(string.Empty);

		private int _WorkOrderNestPK;

		/// <summary>
		/// Must agree with _Division. The Division setter writes this field directly, and the
		/// DivisionFK setter throws once _Division has a value.
		/// </summary>
		private System.Nullable<int> _DivisionFK;

		private System.Nullable<int> _WorkOrderNestStatusFK;

		private string _WorkOrderNestNumber;

		private System.Nullable<DateTime> _ClosedDate;

		private System.Nullable<DateTime> _CreateDate;

		private System.Nullable<DateTime> _DueDate;

		private System.Nullable<decimal> _ActualHours;

		private System.Nullable<decimal> _EstimatedHours;

		private System.Nullable<decimal> _ActualBillOfMaterialCosts;

		private System.Nullable<decimal> _ActualLaborCosts;

		private System.Nullable<decimal> _EstimatedBillOfMaterialCosts;

		private Binary _LastAccess;

		private EntitySet<Document> _Documents;

		private EntitySet<WorkOrderProgram> _WorkOrderPrograms;

		private EntityRef<Division> _Division;

		private EntityRef<WorkOrderNestStatus> _WorkOrderNestStatus;


		/// <summary>
		/// Starts empty and is never filled from WorkOrderPrograms here, so the two collections can
		/// differ until a caller syncs them.
		/// </summary>
		private ObservableCollection<WorkOrderProgram> _workOrderProgramList = new ObservableCollection<WorkOrderProgram>();


			/// <summary>
			/// Collects programs removed through DeleteWorkOrderProgram. It is replaced whenever
			/// the program list is reassigned.
			/// </summary>
			private ObservableCollection<WorkOrderProgram> _deletedWorkOrderProgramList = new ObservableCollection<WorkOrderProgram>();


		public WorkOrderNest()
		{
			_Documents = new EntitySet<Document>(this.attach_Documents, this.detach_Documents);

			_WorkOrderPrograms = new EntitySet<WorkOrderProgram>(this.attach_WorkOrderPrograms, this.detach_WorkOrderPrograms);

			// An empty EntityRef holds no entity and reports no loaded or assigned value, so the
			// FK setters accept writes until a parent is set or loaded.
			_Division = default(EntityRef<Division>);

			_WorkOrderNestStatus = default(EntityRef<WorkOrderNestStatus>);

			OnCreated();
		}

		[Column(Storage="_WorkOrderNestPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int WorkOrderNestPK
		{
			get
			{
				return this._WorkOrderNestPK;
			}
			set
			{
				if ((this._WorkOrderNestPK != value))
				{
					this.OnWorkOrderNestPKChanging(value);
					this.SendPropertyChanging();
					this._WorkOrderNestPK = value;
					this.SendPropertyChanged("WorkOrderNestPK");
					this.OnWorkOrderNestPKChanged();
				}

			}
		}

		[Column(Storage="_DivisionFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> DivisionFK
		{
			get
			{
				return this._DivisionFK;
			}
			set
			{
				if ((this._DivisionFK != value))
				{
					// Once a Division is loaded or assigned, only the Division property may move
					// this nest, so the key cannot drift from the reference.
					if (this._Division.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnDivisionFKChanging(value);
					this.SendPropertyChanging();
					this._DivisionFK = value;
					this.SendPropertyChanged("DivisionFK");
					this.OnDivisionFKChanged();
				}

			}
		}

		[Column(Storage="_WorkOrderNestStatusFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> WorkOrderNestStatusFK
		{
			get
			{
				return this._WorkOrderNestStatusFK;
			}
			set
			{
				if ((this._WorkOrderNestStatusFK != value))
				{
					// Same guard as DivisionFK: after a status is loaded or assigned, change it
					// through WorkOrderNestStatus instead.
					if (this._WorkOrderNestStatus.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnWorkOrderNestStatusFKChanging(value);
					this.SendPropertyChanging();
					this._WorkOrderNestStatusFK = value;
					this.SendPropertyChanged("WorkOrderNestStatusFK");
					this.OnWorkOrderNestStatusFKChanged();
				}

			}
		}

		[Column(Storage="_WorkOrderNestNumber", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
		public string WorkOrderNestNumber
		{
			get
			{
				return this._WorkOrderNestNumber;
			}
			set
			{
				if ((this._WorkOrderNestNumber != value))
				{
					this.OnWorkOrderNestNumberChanging(value);
					this.SendPropertyChanging();
					this._WorkOrderNestNumber = value;
					this.SendPropertyChanged("WorkOrderNestNumber");
					this.OnWorkOrderNestNumberChanged();
				}

			}
		}

		[Column(Storage="_ClosedDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<DateTime> ClosedDate
		{
			get
			{
				return this._ClosedDate;
			}
			set
			{
				if ((this._ClosedDate != value))
				{
					this.OnClosedDateChanging(value);
					this.SendPropertyChanging();
					this._ClosedDate = value;
					this.SendPropertyChanged("ClosedDate");
					this.OnClosedDateChanged();
				}

			}
		}

		[Column(Storage="_CreateDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<DateTime> CreateDate
		{
			get
			{
				return this._CreateDate;
			}
			set
			{
				if ((this._CreateDate != value))
				{
					this.OnCreateDateChanging(value);
					this.SendPropertyChanging();
					this._CreateDate = value;
					this.SendPropertyChanged("CreateDate");
					this.OnCreateDateChanged();
				}

			}
		}

		[Column(Storage="_DueDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<DateTime> DueDate
		{
			get
			{
				return this._DueDate;
			}
			set
			{
				if ((this._DueDate != value))
				{
					this.OnDueDateChanging(value);
					this.SendPropertyChanging();
					this._DueDate = value;
					this.SendPropertyChanged("DueDate");
					this.OnDueDateChanged();
				}

			}
		}

		/// <summary>
		/// Hours keep three decimal places in the database, and the cost columns below keep five.
		/// </summary>
		[Column(Storage="_ActualHours", DbType="Decimal(15,3)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> ActualHours
		{
			get
			{
				return this._ActualHours;
			}
			set
			{
				if ((this._ActualHours != value))
				{
					this.OnActualHoursChanging(value);
					this.SendPropertyChanging();
					this._ActualHours = value;
					this.SendPropertyChanged("ActualHours");
					this.OnActualHoursChanged();
				}

			}
		}

		[Column(Storage="_EstimatedHours", DbType="Decimal(15,3)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> EstimatedHours
		{
			get
			{
				return this._EstimatedHours;
			}
			set
			{
				if ((this._EstimatedHours != value))
				{
					this.OnEstimatedHoursChanging(value);
					this.SendPropertyChanging();
					this._EstimatedHours = value;
					this.SendPropertyChanged("EstimatedHours");
					this.OnEstimatedHoursChanged();
				}

			}
		}

		[Column(Storage="_ActualBillOfMaterialCosts", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> ActualBillOfMaterialCosts
		{
			get
			{
				return this._ActualBillOfMaterialCosts;
			}
			set
			{
				if ((this._ActualBillOfMaterialCosts != value))
				{
					this.OnActualBillOfMaterialCostsChanging(value);
					this.SendPropertyChanging();
					this._ActualBillOfMaterialCosts = value;
					this.SendPropertyChanged("ActualBillOfMaterialCosts");
					this.OnActualBillOfMaterialCostsChanged();
				}

			}
		}

		[Column(Storage="_ActualLaborCosts", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> ActualLaborCosts
		{
			get
			{
				return this._ActualLaborCosts;
			}
			set
			{
				if ((this._ActualLaborCosts != value))
				{
					this.OnActualLaborCostsChanging(value);
					this.SendPropertyChanging();
					this._ActualLaborCosts = value;
					this.SendPropertyChanged("ActualLaborCosts");
					this.OnActualLaborCostsChanged();
				}

			}
		}

		[Column(Storage="_EstimatedBillOfMaterialCosts", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> EstimatedBillOfMaterialCosts
		{
			get
			{
				return this._EstimatedBillOfMaterialCosts;
			}
			set
			{
				if ((this._EstimatedBillOfMaterialCosts != value))
				{
					this.OnEstimatedBillOfMaterialCostsChanging(value);
					this.SendPropertyChanging();
					this._EstimatedBillOfMaterialCosts = value;
					this.SendPropertyChanged("EstimatedBillOfMaterialCosts");
					this.OnEstimatedBillOfMaterialCostsChanged();
				}

			}
		}

		[Column(Storage="_LastAccess", AutoSync=AutoSync.Always, DbType="rowversion", IsDbGenerated=true, IsVersion=true, UpdateCheck=UpdateCheck.Never)]
		public Binary LastAccess
		{
			get
			{
				return this._LastAccess;
			}
			set
			{
				if ((this._LastAccess != value))
				{
					this.OnLastAccessChanging(value);
					this.SendPropertyChanging();
					this._LastAccess = value;
					this.SendPropertyChanged("LastAccess");
					this.OnLastAccessChanged();
				}

			}
		}

		[Association(Name="WorkOrderNest_Document", Storage="_Documents", ThisKey="WorkOrderNestPK", OtherKey="WorkOrderNestFK")]
		public EntitySet<Document> Documents
		{
			get
			{
				return this._Documents;
			}
			set
			{
				// Assign swaps the contents, so the attach and detach callbacks run for each
				// document added or removed.
				this._Documents.Assign(value);
			}
		}

		[Association(Name="WorkOrderNest_WorkOrderProgram", Storage="_WorkOrderPrograms", ThisKey="WorkOrderNestPK", OtherKey="WorkOrderNestFK")]
		public EntitySet<WorkOrderProgram> WorkOrderPrograms
		{
			get
			{
				return this._WorkOrderPrograms;
			}
			set
			{
				this._WorkOrderPrograms.Assign(value);
			}
		}

		[Association(Name="Division_WorkOrderNest", Storage="_Division", ThisKey="DivisionFK", OtherKey="DivisionPK", IsForeignKey=true)]
		public Division Division
		{
			get
			{
				return this._Division.Entity;
			}
			set
			{
				Division previousValue = this._Division.Entity;
				// The second condition lets the first assignment through even when it is null, so
				// a nest with no division still gets its reference marked as assigned.
				if (((previousValue != value) 
							|| (this._Division.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before the old parent's Remove, so when that
						// Remove leads back into this setter, previous and new are both null, and
						// the nested call does nothing.
						this._Division.Entity = null;
						previousValue.WorkOrderNests.Remove(this);
					}
					// The new reference is set before Add for the same reason: a call back into
					// this setter from the parent's set then sees the same value and stops.
					this._Division.Entity = value;
					if ((value != null))
					{
						value.WorkOrderNests.Add(this);
						// The key is copied from the parent. A division whose DivisionPK is 7
						// leaves DivisionFK at 7, and null leaves it null, with no DivisionFK
						// hooks run.
						this._DivisionFK = value.DivisionPK;
					}
					else
					{
						this._DivisionFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("Division");
				}

			}
		}

		[Association(Name="WorkOrderNestStatus_WorkOrderNest", Storage="_WorkOrderNestStatus", ThisKey="WorkOrderNestStatusFK", OtherKey="WorkOrderNestStatusPK", IsForeignKey=true)]
		public WorkOrderNestStatus WorkOrderNestStatus
		{
			get
			{
				return this._WorkOrderNestStatus.Entity;
			}
			set
			{
				WorkOrderNestStatus previousValue = this._WorkOrderNestStatus.Entity;
				// Works like the Division setter. For example, a status with PK 3 sets
				// WorkOrderNestStatusFK to 3. Here the status's own attach callback calls back
				// into this setter, and the ordering turns that call into a no-op.
				if (((previousValue != value) 
							|| (this._WorkOrderNestStatus.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._WorkOrderNestStatus.Entity = null;
						previousValue.WorkOrderNests.Remove(this);
					}
					this._WorkOrderNestStatus.Entity = value;
					if ((value != null))
					{
						value.WorkOrderNests.Add(this);
						this._WorkOrderNestStatusFK = value.WorkOrderNestStatusPK;
					}
					else
					{
						this._WorkOrderNestStatusFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("WorkOrderNestStatus");
				}

			}
		}

		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		protected virtual void SendPropertyChanged(string propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		private void attach_Documents(Document entity)
		{
			// Setting the document's back reference links it to this nest and gives it this nest's
			// key.
			this.SendPropertyChanging();
			entity.WorkOrderNest = this;
		}

		private void detach_Documents(Document entity)
		{
			this.SendPropertyChanging();
			entity.WorkOrderNest = null;
		}

		private void attach_WorkOrderPrograms(WorkOrderProgram entity)
		{
			this.SendPropertyChanging();
			entity.WorkOrderNest = this;
		}

		private void detach_WorkOrderPrograms(WorkOrderProgram entity)
		{
			this.SendPropertyChanging();
			// Clearing the back reference leaves the program with no nest.
			entity.WorkOrderNest = null;
		}

		#region Facade
		/// <summary>
		/// Id is a wrapper around WorkOrderNestPK and this should be used instead of 
		///  the PK when possible.  the Xaml file does not support binding to a property with a 
		///  different name.  
		/// </summary>
		public override int Id
		{
		   get { return this.WorkOrderNestPK; }
		   set { this.WorkOrderNestPK = value; }
		}


		public ObservableCollection<WorkOrderProgram> WorkOrderProgramList
		{
			get{return _workOrderProgramList;}
			set
			{
				// Replacing the list discards any recorded deletions. A non-null list gets a
				// fresh, empty deleted list, and null makes DeletedWorkOrderProgramList null too,
				// so the add, replace and delete methods then throw NullReferenceException.
				_workOrderProgramList = value;
				if (_workOrderProgramList != null)
				{
					_deletedWorkOrderProgramList = new ObservableCollection<WorkOrderProgram>();
				}
				else
				{
					_deletedWorkOrderProgramList = null;
				}
			}
		}


		public ObservableCollection<WorkOrderProgram> DeletedWorkOrderProgramList
		{
			get{return  _deletedWorkOrderProgramList;}
		}

		public void AddWorkOrderProgram(WorkOrderProgram workOrderProgram)
		{
			// Adds to the local list only. The mapped WorkOrderPrograms set is left as it is.
			WorkOrderProgramList.Add(workOrderProgram);
		}

		public void ReplaceWorkOrderProgram(WorkOrderProgram oldWorkOrderProgram, WorkOrderProgram newWorkOrderProgram)
		{
			// Example: with the list [A, B, C], replacing B with D finds index 1, removes B and
			// inserts D there, giving [A, D, C]. If the old program is not in the list, IndexOf
			// returns -1 and RemoveAt throws ArgumentOutOfRangeException before anything else
			// changes.
			int index = WorkOrderProgramList.IndexOf(oldWorkOrderProgram);
			WorkOrderProgramList.RemoveAt(index);
						// An Id of 0 means the identity key was never assigned, so the old program
						// exists only in memory and is dropped from the mapped set through
						// detach_WorkOrderPrograms. The new program is placed only in the local
						// list.
						if (oldWorkOrderProgram.Id == 0 && WorkOrderPrograms != null)
			{
				WorkOrderPrograms.Remove(oldWorkOrderProgram);
			}
			WorkOrderProgramList.Insert(index, newWorkOrderProgram);
		}

		public void DeleteWorkOrderProgram(WorkOrderProgram oldWorkOrderProgram)
		{
			// Recorded as deleted before removal, even when it was never saved, and even if it is
			// absent from the list, since Remove then just returns false.
			DeletedWorkOrderProgramList.Add(oldWorkOrderProgram);
			WorkOrderProgramList.Remove(oldWorkOrderProgram);
						// Programs never saved, with Id 0, are also dropped from the mapped set.
						// Saved programs stay there and are represented only by their entry in
						// DeletedWorkOrderProgramList.
						if (oldWorkOrderProgram.Id == 0 && WorkOrderPrograms != null)
			{
				WorkOrderPrograms.Remove(oldWorkOrderProgram);
			}
		}


		#endregion

		#region Extensibility Method Definitions
		/// <summary>
		/// Hooks with no body elsewhere in the partial class turn their calls into no-ops.
		/// </summary>
		partial void OnCreated();
		partial void OnWorkOrderNestPKChanged();
		partial void OnWorkOrderNestPKChanging(int value);
		partial void OnDivisionFKChanged();
		partial void OnDivisionFKChanging(System.Nullable<int> value);
		partial void OnWorkOrderNestStatusFKChanged();
		partial void OnWorkOrderNestStatusFKChanging(System.Nullable<int> value);
		partial void OnWorkOrderNestNumberChanged();
		partial void OnWorkOrderNestNumberChanging(string value);
		partial void OnClosedDateChanged();
		partial void OnClosedDateChanging(System.Nullable<DateTime> value);
		partial void OnCreateDateChanged();
		partial void OnCreateDateChanging(System.Nullable<DateTime> value);
		partial void OnDueDateChanged();
		partial void OnDueDateChanging(System.Nullable<DateTime> value);
		partial void OnActualHoursChanged();
		partial void OnActualHoursChanging(System.Nullable<decimal> value);
		partial void OnEstimatedHoursChanged();
		partial void OnActualBillOfMaterialCostsChanged();
		partial void OnEstimatedBillOfMaterialCostsChanging(decimal? value);
		partial void OnActualLaborCostsChanged();
		partial void OnActualLaborCostsChanging(decimal? value);
		partial void OnEstimatedBillOfMaterialCostsChanged();
		partial void OnEstimatedHoursChanging(System.Nullable<decimal> value);
		partial void OnActualBillOfMaterialCostsChanging(decimal? value);
		partial void OnLastAccessChanged();
		partial void OnLastAccessChanging(Binary value);
		#endregion
}
}
