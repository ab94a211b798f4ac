/*
 * Maps one row of dbo.MachineMaintenanceScheduleRequest for LINQ to SQL and keeps the related
 * objects consistent while the row is edited. Each scalar setter runs a partial Changing hook,
 * raises PropertyChanging so the DataContext can record the old state, stores the value, raises
 * PropertyChanged and then runs a Changed hook. Each foreign key column is paired with an
 * EntityRef association, and that association's setter also updates the other entity's reverse
 * collection and the key field. Required items are held in a mapped EntitySet whose callbacks set
 * each item's back reference, and also in an observable working list with a delete list that the
 * Add, Replace and Delete helpers edit.
 */
#pragma warning disable 1591

namespace Lorrania.BusinessObjects
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.Linq;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	/// <summary>
	/// There are no comments for Lorrania.BusinessObjects.MachineMaintenanceScheduleRequest in the schema.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.MachineMaintenanceScheduleRequest")]
	public partial class MachineMaintenanceScheduleRequest : BusinessEntityBase, global::System.ComponentModel.INotifyPropertyChanging, global::System.ComponentModel.INotifyPropertyChanged
	{
		
		/// <summary>
		/// Identity key assigned by the database. It is 0 on an object that has not been inserted
		/// yet, and Id exposes it to BusinessEntityBase.
		/// </summary>
		private int _MachineMaintenanceScheduleRequestPK;
		
		/// <summary>
		/// The three cycle type keys each point at a MachineMaintenanceCycleType row. The
		/// association attributes further down decide which EntityRef field guards and rewrites
		/// which of these keys.
		/// </summary>
		private System.Nullable<int> _CycleDueByTypeFK;
		
		private System.Nullable<int> _CycleEstimateDownTimeTypeFK;
		
		private System.Nullable<int> _CycleRepeatTypeFK;
		
		/// <summary>
		/// ContractorFK, CreatorFK, InternalWorkerFK and SupervisorFK are nullable like every key
		/// here. A null value means the association is empty, and the association setters write
		/// null when they are given null.
		/// </summary>
		private System.Nullable<int> _ContractorFK;
		
		private System.Nullable<int> _CreatorFK;
		
		private System.Nullable<int> _DivisionFK;
		
		private System.Nullable<int> _FailureTypeFK;
		
		private System.Nullable<int> _InternalWorkerFK;
		
		private System.Nullable<int> _MachineFK;
		
		private System.Nullable<int> _MachineAvailabilityFK;
		
		private System.Nullable<int> _MachineMaintenancePriorityFK;
		
		private System.Nullable<int> _MachineMaintenanceScheduleRequestStatusFK;
		
		private System.Nullable<int> _MachineMaintenanceScheduleTypeFK;
		
		private System.Nullable<int> _MachineMaintenanceScheduleWorkOrderFK;
		
		private System.Nullable<int> _ReminderFK;
		
		private System.Nullable<int> _SupervisorFK;
		
		/// <summary>
		/// No range or sign check is made on these counts anywhere in this class. Any int or null
		/// is stored and saved as given.
		/// </summary>
		private System.Nullable<int> _CycleDueBy;
		
		private System.Nullable<int> _CycleEstimateDownTime;
		
		private System.Nullable<int> _CycleRepeats;
		
		private System.Nullable<int> _MaintenanceScheduleRequestNumber;
		
		/// <summary>
		/// Code, DisplayKey, Name and Description are not checked against their NVarChar column
		/// lengths in this class.
		/// </summary>
		private string _Code;
		
		private string _DisplayKey;
		
		private string _Name;
		
		private string _Description;
		
		/// <summary>
		/// Free text, at most 50 characters in the column. CycleStartFromDateTime appends it after
		/// the CycleStartFrom date before parsing, so it must be text that DateTime parsing accepts
		/// as a time.
		/// </summary>
		private string _CycleStartAt;
		
		private System.Nullable<System.DateTime> _CreateDateTime;

		/// <summary>
		/// Only the short date text of this value is used in CycleStartFromDateTime, so any time of
		/// day it carries is dropped there.
		/// </summary>
		private System.Nullable<System.DateTime> _CycleStartFrom;

		private System.Nullable<System.DateTime> _LastRunDateTime;

		private System.Nullable<System.DateTime> _NeededByDate;

		private string _CauseNotes;
		
		private string _Instructions;
		
		private string _Notes;
		
		private string _ResolutionNotes;
		
		/// <summary>
		/// Row version bytes filled by LINQ to SQL from the rowversion column. It is the only value
		/// used to detect concurrent edits, because every other column opts out of update checks.
		/// </summary>
		private System.Data.Linq.Binary _LastAccess;
		
		/// <summary>
		/// Working list that the helpers below edit. It starts empty rather than null, so
		/// AddMachineMaintenanceRequiredItem works on a newly constructed request. It is not mapped
		/// and is a separate collection from the EntitySet.
		/// </summary>
		private ObservableCollection<MachineMaintenanceRequiredItem> _machineMaintenanceRequiredItemList = new ObservableCollection<MachineMaintenanceRequiredItem>();

		/// <summary>
		/// Collects the items passed to DeleteMachineMaintenanceRequiredItem. Nothing in this class
		/// reads it back, and it is recreated whenever the working list is replaced.
		/// </summary>
		private ObservableCollection<MachineMaintenanceRequiredItem> _deleteMachineMaintenanceRequiredItemList = new ObservableCollection<MachineMaintenanceRequiredItem>();
		
		/// <summary>
		/// Mapped one-to-many child set. The constructor creates it with attach and detach
		/// callbacks, so adding an item to it or removing one also sets or clears that item's back
		/// reference to this request.
		/// </summary>
		private EntitySet<MachineMaintenanceRequiredItem> _MachineMaintenanceRequiredItems;
		
		/// <summary>
		/// Each EntityRef holds one related row that can be loaded on demand. Until it is loaded or
		/// assigned, its foreign key field can be changed directly. After that, the key can change
		/// only through the association property.
		/// </summary>
		private EntityRef<Division> _Division;
		
		private EntityRef<FailureType> _FailureType;
		
		private EntityRef<Machine> _Machine;
		
		private EntityRef<MachineAvailability> _MachineAvailability;
		
		/// <summary>
		/// Three references to the same cycle type table. They are told apart by the foreign key
		/// named in each association attribute and by the reverse collection each one uses on the
		/// cycle type.
		/// </summary>
		private EntityRef<MachineMaintenanceCycleType> _MachineMaintenanceCycleType;
		
		private EntityRef<MachineMaintenanceCycleType> _MachineMaintenanceCycleType1;
		
		private EntityRef<MachineMaintenanceCycleType> _MachineMaintenanceCycleType2;
		
		private EntityRef<MachineMaintenancePriority> _MachineMaintenancePriority;
		
		private EntityRef<MachineMaintenanceReminder> _MachineMaintenanceReminder;
		
		private EntityRef<MachineMaintenanceScheduleRequestStatus> _MachineMaintenanceScheduleRequestStatus;
		
		private EntityRef<MachineMaintenanceScheduleType> _MachineMaintenanceScheduleType;
		
		private EntityRef<MachineMaintenanceScheduleWorkOrder> _MachineMaintenanceScheduleWorkOrder;
		
		/// <summary>
		/// Contractor reference, keyed on ContractorFK, not on a column named after Party.
		/// </summary>
		private EntityRef<Party> _Party;
		
		/// <summary>
		/// Three references to the user table: _User is keyed on CreatorFK, _User1 on
		/// InternalWorkerFK and _User2 on SupervisorFK.
		/// </summary>
		private EntityRef<User> _User;
		
		private EntityRef<User> _User1;
		
		private EntityRef<User> _User2;
				
		/// <summary>
		/// Gives BusinessEntityBase access to the identity key. Writes go through the key property,
		/// so change events fire only when the value actually differs.
		/// </summary>
		public override int Id
        {
            get { return MachineMaintenanceScheduleRequestPK; }
            set { MachineMaintenanceScheduleRequestPK = value; }
        }
				
		public MachineMaintenanceCycleType CycleRepeatType
        {
            get { return MachineMaintenanceCycleType1; }
            set { MachineMaintenanceCycleType1 = value; }
        }
				
		public MachineMaintenanceCycleType CycleDueByType
        {
            get { return MachineMaintenanceCycleType2; }
            set { MachineMaintenanceCycleType2 = value; }
        }
				
		public MachineMaintenanceCycleType CycleEstimateDownTimeType
        {
            get { return MachineMaintenanceCycleType; }
            set { MachineMaintenanceCycleType = value; }
        }
				
		/// <summary>
		/// Creator, Supervisor and InternalWorker are aliases for User, User2 and User1, which are
		/// keyed on CreatorFK, SupervisorFK and InternalWorkerFK. Writes go through the association
		/// setters, so they update the user's reverse collection and the key field.
		/// </summary>
		public User Creator
        {
            get { return User; }
            set { User = value; }
        }
				
		public User Supervisor
        {
            get { return User2; }
            set { User2 = value; }
        }
				
		public User InternalWorker
        {
            get { return User1; }
            set { User1 = value; }
        }
				
		/// <summary>
		/// Joins the stored date and time text into one value, and returns null when
		/// DateTime.TryParse rejects the result under the current culture. For example, a date with
		/// CycleStartAt of 08:30 is parsed as that date's short text, a space, and 08:30. When both
		/// parts are null the string is a single space, which fails to parse, so the property
		/// returns null.
		/// </summary>
		public DateTime? CycleStartFromDateTime
        {
            get
            {
                DateTime? returnValue = null;

                string dateValue = string.Empty;
                // With no date, dateValue stays empty and only the time text reaches the parse. A
                // null CycleStartAt adds nothing to the concatenation, so a date on its own parses
                // as midnight of that day.
                if (this.CycleStartFrom != null)
                {
                    dateValue = this.CycleStartFrom.Value.ToShortDateString();
                }

                string timeValue = string.Empty;
                if (this.CycleStartAt != null)
                {
                    timeValue = this.CycleStartAt.ToString();
                }

                DateTime returnDateTime;
                // TryParse does not throw, so malformed text only leaves returnValue null.
                // ToShortDateString writes the date in the current culture, and the parse reads it
                // back in the same culture.
                if (DateTime.TryParse(dateValue + " " + this.CycleStartAt, out returnDateTime))
                {
                    returnValue = returnDateTime;
                }

                return returnValue;
            }
        }
				
		#region Extensions
		/// <summary>
		/// Replacing the working list also discards any pending deletions. A non-null list gets a
		/// fresh empty delete list. A null list sets the delete list to null, and Add, Replace and
		/// Delete cannot be used until a list is assigned again.
		/// </summary>
		public System.Collections.ObjectModel.ObservableCollection<MachineMaintenanceRequiredItem> MachineMaintenanceRequiredItemList
        {
            get 
            {
                return this._machineMaintenanceRequiredItemList;
            }
            set
            {
                this._machineMaintenanceRequiredItemList = value;
                if (this._machineMaintenanceRequiredItemList != null)
                {
                    this._deleteMachineMaintenanceRequiredItemList = new System.Collections.ObjectModel.ObservableCollection<MachineMaintenanceRequiredItem>();
                }
                else
                {
                    this._deleteMachineMaintenanceRequiredItemList = null;
                }
            }
        }

        /// <summary>
        /// Read-only access to the pending deletions. It is null after the working list has been
        /// set to null.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<MachineMaintenanceRequiredItem> DeleteMachineMaintenanceRequiredItemList
        {
            get { return this._deleteMachineMaintenanceRequiredItemList; }
        }

        /// <summary>
        /// Adds only to the working list and leaves the mapped EntitySet unchanged, so this call
        /// does not attach the item to this request.
        /// </summary>
        public void AddMachineMaintenanceRequiredItem(MachineMaintenanceRequiredItem machineMaintenanceRequiredItem)
        {
            this.MachineMaintenanceRequiredItemList.Add(machineMaintenanceRequiredItem);
        }

        /// <summary>
        /// Puts the new item in the exact slot the old one held, so the order of the working list
        /// is kept. The old item must be in the list: otherwise IndexOf returns -1 and RemoveAt
        /// throws ArgumentOutOfRangeException.
        /// </summary>
        public void ReplaceMachineMaintenanceRequiredItem(MachineMaintenanceRequiredItem oldMachineMaintenanceRequiredItem, MachineMaintenanceRequiredItem newMachineMaintenanceRequiredItem)
        {
            int index = this.MachineMaintenanceRequiredItemList.IndexOf(oldMachineMaintenanceRequiredItem);

            // Removal comes before insertion, and the index found above still names the slot the
            // old item filled. For example, replacing the item at index 2 of five items leaves
            // four items, then inserts the new one back at index 2.
            this.MachineMaintenanceRequiredItemList.RemoveAt(index);

            // Remove the item from the EntitySet if it is not already saved.
            if (oldMachineMaintenanceRequiredItem.Id == 0 && this.MachineMaintenanceRequiredItems != null)
            {
                // Removing from the EntitySet runs detach_MachineMaintenanceRequiredItems, which
                // clears the old item's back reference to this request.
                this.MachineMaintenanceRequiredItems.Remove(oldMachineMaintenanceRequiredItem);
            }

            // The new item is placed only in the working list. It is not added to the EntitySet
            // here.
            this.MachineMaintenanceRequiredItemList.Insert(index, newMachineMaintenanceRequiredItem);
        }

        /// <summary>
        /// The item goes into the delete list before it leaves the working list. An item that is
        /// not in the working list is still recorded for deletion, because Remove simply returns
        /// false for it.
        /// </summary>
        public void DeleteMachineMaintenanceRequiredItem(MachineMaintenanceRequiredItem machineMaintenanceRequiredItem)
        {
            this.DeleteMachineMaintenanceRequiredItemList.Add(machineMaintenanceRequiredItem);
            this.MachineMaintenanceRequiredItemList.Remove(machineMaintenanceRequiredItem);

            // Remove the item from the EntitySet if it is not already saved.
            if (machineMaintenanceRequiredItem.Id == 0 && this.MachineMaintenanceRequiredItems != null)
            {
                // As in Replace, an item with Id 0 is also taken out of the EntitySet, and the
                // detach callback clears its back reference. Items with any other Id stay in the
                // set.
                this.MachineMaintenanceRequiredItems.Remove(machineMaintenanceRequiredItem);
            }
        }
		#endregion

		#region Load and Constructor
		/// <summary>
		/// Every EntityRef starts as its default, neither loaded nor assigned, so the raw foreign
		/// key setters stay usable until an association is set. The EntitySet is built first.
		/// OnCreated runs last, so a partial implementation sees every field set up.
		/// </summary>
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CodeSmith", "5.0.2.0")]
		public MachineMaintenanceScheduleRequest()
		{
			// These two delegates keep each item's MachineMaintenanceScheduleRequest pointing at
			// this request when items are added to the set or removed from it, including through
			// Assign.
			this._MachineMaintenanceRequiredItems = new EntitySet<MachineMaintenanceRequiredItem>(new Action<MachineMaintenanceRequiredItem>(this.attach_MachineMaintenanceRequiredItems), new Action<MachineMaintenanceRequiredItem>(this.detach_MachineMaintenanceRequiredItems));
			this._Division = default(EntityRef<Division>);
			this._FailureType = default(EntityRef<FailureType>);
			this._Machine = default(EntityRef<Machine>);
			this._MachineAvailability = default(EntityRef<MachineAvailability>);
			this._MachineMaintenanceCycleType = default(EntityRef<MachineMaintenanceCycleType>);
			this._MachineMaintenanceCycleType1 = default(EntityRef<MachineMaintenanceCycleType>);
			this._MachineMaintenanceCycleType2 = default(EntityRef<MachineMaintenanceCycleType>);
			this._MachineMaintenancePriority = default(EntityRef<MachineMaintenancePriority>);
			this._MachineMaintenanceReminder = default(EntityRef<MachineMaintenanceReminder>);
			this._MachineMaintenanceScheduleRequestStatus = default(EntityRef<MachineMaintenanceScheduleRequestStatus>);
			this._MachineMaintenanceScheduleType = default(EntityRef<MachineMaintenanceScheduleType>);
			this._MachineMaintenanceScheduleWorkOrder = default(EntityRef<MachineMaintenanceScheduleWorkOrder>);
			this._Party = default(EntityRef<Party>);
			this._User = default(EntityRef<User>);
			this._User1 = default(EntityRef<User>);
			this._User2 = default(EntityRef<User>);
			// OnCreated is a partial method. If no other part of the class implements it, the
			// compiler removes this call and the constructor does nothing more.
			OnCreated();
		}
		#endregion
				
		#region Properties
		/// <summary>
		/// Each column attribute names a Storage field, so LINQ to SQL fills fields directly when
		/// it loads and syncs values, and hooks and events run only for assignments made in code.
		/// IsDbGenerated with AutoSync.OnInsert reads the key back after the insert, so it is 0
		/// until SubmitChanges completes.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MachineMaintenanceScheduleRequestPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CodeSmith", "5.0.2.0")]
		public int MachineMaintenanceScheduleRequestPK
		{
			get
			{
				return this._MachineMaintenanceScheduleRequestPK;
			}
			set
			{
				// Because of this equality check, assigning the current value raises no events and
				// calls no hooks.
				if ((this._MachineMaintenanceScheduleRequestPK != value))
				{
					this.OnMachineMaintenanceScheduleRequestPKChanging(value);
					// PropertyChanging fires before the field changes, because the LINQ to SQL
					// change tracker uses it to record the entity's original values for the update
					// it builds.
					this.SendPropertyChanging();
					this._MachineMaintenanceScheduleRequestPK = value;
					this.SendPropertyChanged("MachineMaintenanceScheduleRequestPK");
					this.OnMachineMaintenanceScheduleRequestPKChanged();
				}
			}
		}
		
		/// <summary>
		/// UpdateCheck.Never is set on every column, which leaves concurrency checking to the
		/// LastAccess row version alone.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CycleDueByTypeFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CodeSmith", "5.0.2.0")]
		public System.Nullable<int> CycleDueByTypeFK
		{
			get
			{
				return this._CycleDueByTypeFK;
			}
			set
			{
				if ((this._CycleDueByTypeFK != value))
				{
					// MachineMaintenanceCycleType2 is the association keyed on this column. If it
					// is loaded or assigned, a new raw key would disagree with it, so the setter
					// throws ForeignKeyReferenceAlreadyHasValueException. Once it is set, change
					// the key by assigning that association.
					if (this._MachineMaintenanceCycleType2.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnCycleDueByTypeFKChanging(value);
					this.SendPropertyChanging();
					this._CycleDueByTypeFK = value;
					this.SendPropertyChanged("CycleDueByTypeFK");
					this.OnCycleDueByTypeFKChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CycleEstimateDownTimeTypeFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CodeSmith", "5.0.2.0")]
		public System.Nullable<int> CycleEstimateDownTimeTypeFK
		{
			get
			{
				return this._CycleEstimateDownTimeTypeFK;
			}
			set
			{
				if ((this._CycleEstimateDownTimeTypeFK != value))
				{
					// Same guard, here against MachineMaintenanceCycleType, the association keyed
					// on CycleEstimateDownTimeTypeFK.
					if (this._MachineMaintenanceCycleType.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnCycleEstimateDownTimeTypeFKChanging(value);
					this.SendPropertyChanging();
					this._CycleEstimateDownTimeTypeFK = value;
					this.SendPropertyChanged("CycleEstimateDownTimeTypeFK");
					this.OnCycleEstimateDownTimeTypeFKChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CycleRepeatTypeFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CodeSmith", "5.0.2.0")]
		public System.Nullable<int> CycleRepeatTypeFK
		{
			get
			{
				return this._CycleRepeatTypeFK;
			}
			set
			{
				if ((this._CycleRepeatTypeFK != value))
				{
					// Guarded by MachineMaintenanceCycleType1, the association keyed on
					// CycleRepeatTypeFK.
					if (this._MachineMaintenanceCycleType1.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnCycleRepeatTypeFKChanging(value);
					this.SendPropertyChanging();
					this._CycleRepeatTypeFK = value;
					this.SendPropertyChanged("CycleRepeatTypeFK");
					this.OnCycleRepeatTypeFKChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ContractorFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CodeSmith", "5.0.2.0")]
		public System.Nullable<int> ContractorFK
		{
			get
			{
				return this._ContractorFK;
			}
			set
			{
				if ((this._ContractorFK != value))
				{
					// Guarded by the Party reference, because ContractorFK is the key of that
					// association.
					if (this._Party.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnContractorFKChanging(value);
					this.SendPropertyChanging();
					this._ContractorFK = value;
					this.SendPropertyChanged("ContractorFK");
					this.OnContractorFKChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreatorFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CodeSmith", "5.0.2.0")]
		public System.Nullable<int> CreatorFK
		{
			get
			{
				return this._CreatorFK;
			}
			set
			{
				if ((this._CreatorFK != value))
				{
					// Guarded by _User. For example, after Creator is assigned, setting CreatorFK
					// to a different number throws. Setting it to the same number does nothing,
					// because the equality check runs first.
					if (this._User.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnCreatorFKChanging(value);
					this.SendPropertyChanging();
					this._CreatorFK = value;
					this.SendPropertyChanged("CreatorFK");
					this.OnCreatorFKChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DivisionFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CodeSmith", "5.0.2.0")]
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
					// Guarded by _Division. Once that association is loaded or assigned, assign a
					// Division object instead of changing this number.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FailureTypeFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CodeSmith", "5.0.2.0")]
		public System.Nullable<int> FailureTypeFK
		{
			get
			{
				return this._FailureTypeFK;
			}
			set
			{
				if ((this._FailureTypeFK != value))
				{
					// Guarded by _FailureType in the same way. Once that reference holds a value,
					// change the failure type through the FailureType association.
					if (this._FailureType.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnFailureTypeFKChanging(value);
					this.SendPropertyChanging();
					this._FailureTypeFK = value;
					this.SendPropertyChanged("FailureTypeFK");
					this.OnFailureTypeFKChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InternalWorkerFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CodeSmith", "5.0.2.0")]
		public System.Nullable<int> InternalWorkerFK
		{
			get
			{
				return this._InternalWorkerFK;
			}
			set
			{
				if ((this._InternalWorkerFK != value))
				{
					// Guarded by _User1, the reference behind InternalWorker.
					if (this._User1.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnInternalWorkerFKChanging(value);
					this.SendPropertyChanging();
					this._InternalWorkerFK = value;
					this.SendPropertyChanged("InternalWorkerFK");
					this.OnInternalWorkerFKChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MachineFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CodeSmith", "5.0.2.0")]
		public System.Nullable<int> MachineFK
		{
			get
			{
				return this._MachineFK;
			}
			set
			{
				if ((this._MachineFK != value))
				{
					// Guarded by _Machine. A changed MachineFK on a request whose Machine is
					// already loaded or assigned throws, rather than leaving the key and the
					// reference out of step.
					if (this._Machine.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnMachineFKChanging(value);
					this.SendPropertyChanging();
					this._MachineFK = value;
					this.SendPropertyChanged("MachineFK");
					this.OnMachineFKChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MachineAvailabilityFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CodeSmith", "5.0.2.0")]
		public System.Nullable<int> MachineAvailabilityFK
		{
			get
			{
				return this._MachineAvailabilityFK;
			}
			set
			{
				if ((this._MachineAvailabilityFK != value))
				{
					// Guarded by _MachineAvailability, the association keyed on this column.
					if (this._MachineAvailability.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnMachineAvailabilityFKChanging(value);
					this.SendPropertyChanging();
					this._MachineAvailabilityFK = value;
					this.SendPropertyChanged("MachineAvailabilityFK");
					this.OnMachineAvailabilityFKChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MachineMaintenancePriorityFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CodeSmith", "5.0.2.0")]
		public System.Nullable<int> MachineMaintenancePriorityFK
		{
			get
			{
				return this._MachineMaintenancePriorityFK;
			}
			set
			{
				if ((this._MachineMaintenancePriorityFK != value))
				{
					// Guarded by _MachineMaintenancePriority, the association keyed on this
					// column.
					if (this._MachineMaintenancePriority.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnMachineMaintenancePriorityFKChanging(value);
					this.SendPropertyChanging();
					this._MachineMaintenancePriorityFK = value;
					this.SendPropertyChanged("MachineMaintenancePriorityFK");
					this.OnMachineMaintenancePriorityFKChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MachineMaintenanceScheduleRequestStatusFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CodeSmith", "5.0.2.0")]
		public System.Nullable<int> MachineMaintenanceScheduleRequestStatusFK
		{
			get
			{
				return this._MachineMaintenanceScheduleRequestStatusFK;
			}
			set
			{
				if ((this._MachineMaintenanceScheduleRequestStatusFK != value))
				{
					// Guarded by _MachineMaintenanceScheduleRequestStatus. Change the status
					// through that association once it is set.
					if (this._MachineMaintenanceScheduleRequestStatus.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnMachineMaintenanceScheduleRequestStatusFKChanging(value);
					this.SendPropertyChanging();
					this._MachineMaintenanceScheduleRequestStatusFK = value;
					this.SendPropertyChanged("MachineMaintenanceScheduleRequestStatusFK");
					this.OnMachineMaintenanceScheduleRequestStatusFKChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MachineMaintenanceScheduleTypeFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CodeSmith", "5.0.2.0")]
		public System.Nullable<int> MachineMaintenanceScheduleTypeFK
		{
			get
			{
				return this._MachineMaintenanceScheduleTypeFK;
			}
			set
			{
				if ((this._MachineMaintenanceScheduleTypeFK != value))
				{
					// Guarded by _MachineMaintenanceScheduleType, the association keyed on this
					// column.
					if (this._MachineMaintenanceScheduleType.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnMachineMaintenanceScheduleTypeFKChanging(value);
					this.SendPropertyChanging();
					this._MachineMaintenanceScheduleTypeFK = value;
					this.SendPropertyChanged("MachineMaintenanceScheduleTypeFK");
					this.OnMachineMaintenanceScheduleTypeFKChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MachineMaintenanceScheduleWorkOrderFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CodeSmith", "5.0.2.0")]
		public System.Nullable<int> MachineMaintenanceScheduleWorkOrderFK
		{
			get
			{
				return this._MachineMaintenanceScheduleWorkOrderFK;
			}
			set
			{
				if ((this._MachineMaintenanceScheduleWorkOrderFK != value))
				{
					// Guarded by _MachineMaintenanceScheduleWorkOrder. After the work order
					// reference is assigned, only that association can move this request to
					// another work order.
					if (this._MachineMaintenanceScheduleWorkOrder.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnMachineMaintenanceScheduleWorkOrderFKChanging(value);
					this.SendPropertyChanging();
					this._MachineMaintenanceScheduleWorkOrderFK = value;
					this.SendPropertyChanged("MachineMaintenanceScheduleWorkOrderFK");
					this.OnMachineMaintenanceScheduleWorkOrderFKChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ReminderFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CodeSmith", "5.0.2.0")]
		public System.Nullable<int> ReminderFK
		{
			get
			{
				return this._ReminderFK;
			}
			set
			{
				if ((this._ReminderFK != value))
				{
					// Guarded by _MachineMaintenanceReminder, whose association is keyed on
					// ReminderFK.
					if (this._MachineMaintenanceReminder.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnReminderFKChanging(value);
					this.SendPropertyChanging();
					this._ReminderFK = value;
					this.SendPropertyChanged("ReminderFK");
					this.OnReminderFKChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SupervisorFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CodeSmith", "5.0.2.0")]
		public System.Nullable<int> SupervisorFK
		{
			get
			{
				return this._SupervisorFK;
			}
			set
			{
				if ((this._SupervisorFK != value))
				{
					// Guarded by _User2, the reference behind Supervisor.
					if (this._User2.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnSupervisorFKChanging(value);
					this.SendPropertyChanging();
					this._SupervisorFK = value;
					this.SendPropertyChanged("SupervisorFK");
					this.OnSupervisorFKChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CycleDueBy", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CodeSmith", "5.0.2.0")]
		public System.Nullable<int> CycleDueBy
		{
			get
			{
				return this._CycleDueBy;
			}
			set
			{
				if ((this._CycleDueBy != value))
				{
					// Plain value columns such as this one have no association, so there is no
					// guard and only the change hooks and events run.
					this.OnCycleDueByChanging(value);
					this.SendPropertyChanging();
					this._CycleDueBy = value;
					this.SendPropertyChanged("CycleDueBy");
					this.OnCycleDueByChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CycleEstimateDownTime", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CodeSmith", "5.0.2.0")]
		public System.Nullable<int> CycleEstimateDownTime
		{
			get
			{
				return this._CycleEstimateDownTime;
			}
			set
			{
				if ((this._CycleEstimateDownTime != value))
				{
					this.OnCycleEstimateDownTimeChanging(value);
					this.SendPropertyChanging();
					this._CycleEstimateDownTime = value;
					this.SendPropertyChanged("CycleEstimateDownTime");
					this.OnCycleEstimateDownTimeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CycleRepeats", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CodeSmith", "5.0.2.0")]
		public System.Nullable<int> CycleRepeats
		{
			get
			{
				return this._CycleRepeats;
			}
			set
			{
				if ((this._CycleRepeats != value))
				{
					this.OnCycleRepeatsChanging(value);
					this.SendPropertyChanging();
					this._CycleRepeats = value;
					this.SendPropertyChanged("CycleRepeats");
					this.OnCycleRepeatsChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MaintenanceScheduleRequestNumber", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CodeSmith", "5.0.2.0")]
		public System.Nullable<int> MaintenanceScheduleRequestNumber
		{
			get
			{
				return this._MaintenanceScheduleRequestNumber;
			}
			set
			{
				// A null compared with a number counts as different, so clearing a set value
				// raises events. Null compared with null does not.
				if ((this._MaintenanceScheduleRequestNumber != value))
				{
					this.OnMaintenanceScheduleRequestNumberChanging(value);
					this.SendPropertyChanging();
					this._MaintenanceScheduleRequestNumber = value;
					this.SendPropertyChanged("MaintenanceScheduleRequestNumber");
					this.OnMaintenanceScheduleRequestNumberChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Code", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CodeSmith", "5.0.2.0")]
		public string Code
		{
			get
			{
				return this._Code;
			}
			set
			{
				// The string != operator compares by value, so assigning an equal string held in a
				// different instance raises no events.
				if ((this._Code != value))
				{
					this.OnCodeChanging(value);
					this.SendPropertyChanging();
					this._Code = value;
					this.SendPropertyChanged("Code");
					this.OnCodeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DisplayKey", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CodeSmith", "5.0.2.0")]
		public string DisplayKey
		{
			get
			{
				return this._DisplayKey;
			}
			set
			{
				if ((this._DisplayKey != value))
				{
					this.OnDisplayKeyChanging(value);
					this.SendPropertyChanging();
					this._DisplayKey = value;
					this.SendPropertyChanged("DisplayKey");
					this.OnDisplayKeyChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Name", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CodeSmith", "5.0.2.0")]
		public string Name
		{
			get
			{
				return this._Name;
			}
			set
			{
				if ((this._Name != value))
				{
					this.OnNameChanging(value);
					this.SendPropertyChanging();
					this._Name = value;
					this.SendPropertyChanged("Name");
					this.OnNameChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Description", DbType="NVarChar(200)", UpdateCheck=UpdateCheck.Never)]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CodeSmith", "5.0.2.0")]
		public string Description
		{
			get
			{
				return this._Description;
			}
			set
			{
				if ((this._Description != value))
				{
					this.OnDescriptionChanging(value);
					this.SendPropertyChanging();
					this._Description = value;
					this.SendPropertyChanged("Description");
					this.OnDescriptionChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CycleStartAt", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CodeSmith", "5.0.2.0")]
		public string CycleStartAt
		{
			get
			{
				return this._CycleStartAt;
			}
			set
			{
				// Changing this text also changes what CycleStartFromDateTime returns, but that
				// computed property raises no change notification of its own.
				if ((this._CycleStartAt != value))
				{
					this.OnCycleStartAtChanging(value);
					this.SendPropertyChanging();
					this._CycleStartAt = value;
					this.SendPropertyChanged("CycleStartAt");
					this.OnCycleStartAtChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreateDateTime", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CodeSmith", "5.0.2.0")]
		public System.Nullable<System.DateTime> CreateDateTime
		{
			get
			{
				return this._CreateDateTime;
			}
			set
			{
				if ((this._CreateDateTime != value))
				{
					this.OnCreateDateTimeChanging(value);
					this.SendPropertyChanging();
					this._CreateDateTime = value;
					this.SendPropertyChanged("CreateDateTime");
					this.OnCreateDateTimeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CycleStartFrom", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CodeSmith", "5.0.2.0")]
		public System.Nullable<System.DateTime> CycleStartFrom
		{
			get
			{
				return this._CycleStartFrom;
			}
			set
			{
				// CycleStartFromDateTime depends on this value too and gets no PropertyChanged of
				// its own, so bound views must listen for CycleStartFrom.
				if ((this._CycleStartFrom != value))
				{
					this.OnCycleStartFromChanging(value);
					this.SendPropertyChanging();
					this._CycleStartFrom = value;
					this.SendPropertyChanged("CycleStartFrom");
					this.OnCycleStartFromChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastRunDateTime", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CodeSmith", "5.0.2.0")]
		public System.Nullable<System.DateTime> LastRunDateTime
		{
			get
			{
				return this._LastRunDateTime;
			}
			set
			{
				if ((this._LastRunDateTime != value))
				{
					this.OnLastRunDateTimeChanging(value);
					this.SendPropertyChanging();
					this._LastRunDateTime = value;
					this.SendPropertyChanged("LastRunDateTime");
					this.OnLastRunDateTimeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NeededByDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CodeSmith", "5.0.2.0")]
		public System.Nullable<System.DateTime> NeededByDate
		{
			get
			{
				return this._NeededByDate;
			}
			set
			{
				if ((this._NeededByDate != value))
				{
					this.OnNeededByDateChanging(value);
					this.SendPropertyChanging();
					this._NeededByDate = value;
					this.SendPropertyChanged("NeededByDate");
					this.OnNeededByDateChanged();
				}
			}
		}
		
		/// <summary>
		/// Mapped to the Text column type, not NVarChar(MAX) like the other note columns below.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CauseNotes", DbType="Text", UpdateCheck=UpdateCheck.Never)]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CodeSmith", "5.0.2.0")]
		public string CauseNotes
		{
			get
			{
				return this._CauseNotes;
			}
			set
			{
				if ((this._CauseNotes != value))
				{
					this.OnCauseNotesChanging(value);
					this.SendPropertyChanging();
					this._CauseNotes = value;
					this.SendPropertyChanged("CauseNotes");
					this.OnCauseNotesChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Instructions", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CodeSmith", "5.0.2.0")]
		public string Instructions
		{
			get
			{
				return this._Instructions;
			}
			set
			{
				if ((this._Instructions != value))
				{
					this.OnInstructionsChanging(value);
					this.SendPropertyChanging();
					this._Instructions = value;
					this.SendPropertyChanged("Instructions");
					this.OnInstructionsChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Notes", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CodeSmith", "5.0.2.0")]
		public string Notes
		{
			get
			{
				return this._Notes;
			}
			set
			{
				if ((this._Notes != value))
				{
					this.OnNotesChanging(value);
					this.SendPropertyChanging();
					this._Notes = value;
					this.SendPropertyChanged("Notes");
					this.OnNotesChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ResolutionNotes", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CodeSmith", "5.0.2.0")]
		public string ResolutionNotes
		{
			get
			{
				return this._ResolutionNotes;
			}
			set
			{
				if ((this._ResolutionNotes != value))
				{
					this.OnResolutionNotesChanging(value);
					this.SendPropertyChanging();
					this._ResolutionNotes = value;
					this.SendPropertyChanged("ResolutionNotes");
					this.OnResolutionNotesChanged();
				}
			}
		}
		
		/// <summary>
		/// As the version column, this value goes into the WHERE clause of updates and deletes. If
		/// another writer changed the row in the meantime, no row matches and SubmitChanges reports
		/// a change conflict. AutoSync.Always refreshes the value after every insert and update.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastAccess", AutoSync=AutoSync.Always, DbType="rowversion", IsDbGenerated=true, IsVersion=true, UpdateCheck=UpdateCheck.Never)]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CodeSmith", "5.0.2.0")]
		public System.Data.Linq.Binary LastAccess
		{
			get
			{
				return this._LastAccess;
			}
			set
			{
				// Binary compares its contents, so an equal byte sequence from a fresh read raises
				// no events.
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
		
		/// <summary>
		/// Child side of the items association: the set holds the items whose
		/// MachineMaintenanceScheduleRequestFK equals this request's key.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="MachineMaintenanceScheduleRequest_MachineMaintenanceRequiredItem", Storage="_MachineMaintenanceRequiredItems", ThisKey="MachineMaintenanceScheduleRequestPK", OtherKey="MachineMaintenanceScheduleRequestFK")]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CodeSmith", "5.0.2.0")]
		public EntitySet<MachineMaintenanceRequiredItem> MachineMaintenanceRequiredItems
		{
			get
			{
				return this._MachineMaintenanceRequiredItems;
			}
			set
			{
				// Assign replaces the contents of the set, not the set object, so the attach and
				// detach callbacks still run for each item added or dropped.
				this._MachineMaintenanceRequiredItems.Assign(value);
			}
		}
		
		/// <summary>
		/// Parent side, keyed on DivisionFK. The setter keeps three things in step: this reference,
		/// the division's MachineMaintenanceScheduleRequests collection and the DivisionFK field.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Division_MachineMaintenanceScheduleRequest", Storage="_Division", ThisKey="DivisionFK", OtherKey="DivisionPK", IsForeignKey=true)]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CodeSmith", "5.0.2.0")]
		public Division Division
		{
			get
			{
				return this._Division.Entity;
			}
			set
			{
				Division previousValue = this._Division.Entity;
				// The second test lets the first assignment run even when the new value equals the
				// current one, such as null on a new object. That marks the reference as assigned
				// and writes the key field.
				if (((previousValue != value) 
							|| (this._Division.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before this request is removed from the old
						// division's collection. If that removal calls back into this setter with
						// null, the values already match and the call returns at once, which ends
						// the loop.
						this._Division.Entity = null;
						previousValue.MachineMaintenanceScheduleRequests.Remove(this);
					}
					this._Division.Entity = value;
					if ((value != null))
					{
						// Adding to the new division's collection can likewise call back with the
						// same value, and the first test turns that call into a no-op.
						value.MachineMaintenanceScheduleRequests.Add(this);
						// The key field is written directly, not through DivisionFK's setter,
						// which would throw now that the reference is assigned and would raise a
						// second round of events.
						this._DivisionFK = value.DivisionPK;
					}
					else
					{
						// Clearing the association also clears the key, so the row is saved with a
						// null division.
						this._DivisionFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("Division");
				}
			}
		}
		
		/// <summary>
		/// Same pattern for FailureTypeFK: the previous failure type loses this request from its
		/// collection before the new one gains it.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FailureType_MachineMaintenanceScheduleRequest", Storage="_FailureType", ThisKey="FailureTypeFK", OtherKey="FailureTypePK", IsForeignKey=true)]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CodeSmith", "5.0.2.0")]
		public FailureType FailureType
		{
			get
			{
				return this._FailureType.Entity;
			}
			set
			{
				FailureType previousValue = this._FailureType.Entity;
				if (((previousValue != value) 
							|| (this._FailureType.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._FailureType.Entity = null;
						previousValue.MachineMaintenanceScheduleRequests.Remove(this);
					}
					this._FailureType.Entity = value;
					if ((value != null))
					{
						value.MachineMaintenanceScheduleRequests.Add(this);
						this._FailureTypeFK = value.FailureTypePK;
					}
					else
					{
						this._FailureTypeFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("FailureType");
				}
			}
		}
		
		/// <summary>
		/// Same pattern, keyed on MachineFK. For example, moving a request from one machine to
		/// another removes it from the first machine's collection, adds it to the second's, and
		/// sets MachineFK to the second machine's MachinePK.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Machine_MachineMaintenanceScheduleRequest", Storage="_Machine", ThisKey="MachineFK", OtherKey="MachinePK", IsForeignKey=true)]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CodeSmith", "5.0.2.0")]
		public Machine Machine
		{
			get
			{
				return this._Machine.Entity;
			}
			set
			{
				Machine previousValue = this._Machine.Entity;
				if (((previousValue != value) 
							|| (this._Machine.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Machine.Entity = null;
						previousValue.MachineMaintenanceScheduleRequests.Remove(this);
					}
					this._Machine.Entity = value;
					if ((value != null))
					{
						value.MachineMaintenanceScheduleRequests.Add(this);
						this._MachineFK = value.MachinePK;
					}
					else
					{
						this._MachineFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("Machine");
				}
			}
		}
		
		/// <summary>
		/// Keyed on MachineAvailabilityFK. Assigning null removes this request from the old
		/// availability's collection and saves a null key.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="MachineAvailability_MachineMaintenanceScheduleRequest", Storage="_MachineAvailability", ThisKey="MachineAvailabilityFK", OtherKey="MachineAvailabilityPK", IsForeignKey=true)]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CodeSmith", "5.0.2.0")]
		public MachineAvailability MachineAvailability
		{
			get
			{
				return this._MachineAvailability.Entity;
			}
			set
			{
				MachineAvailability previousValue = this._MachineAvailability.Entity;
				if (((previousValue != value) 
							|| (this._MachineAvailability.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._MachineAvailability.Entity = null;
						previousValue.MachineMaintenanceScheduleRequests.Remove(this);
					}
					this._MachineAvailability.Entity = value;
					if ((value != null))
					{
						value.MachineMaintenanceScheduleRequests.Add(this);
						this._MachineAvailabilityFK = value.MachineAvailabilityPK;
					}
					else
					{
						this._MachineAvailabilityFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("MachineAvailability");
				}
			}
		}
		
		/// <summary>
		/// First of three cycle type associations. It is keyed on CycleEstimateDownTimeTypeFK and
		/// uses the cycle type's MachineMaintenanceScheduleRequests collection.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="MachineMaintenanceCycleType_MachineMaintenanceScheduleRequest", Storage="_MachineMaintenanceCycleType", ThisKey="CycleEstimateDownTimeTypeFK", OtherKey="MachineMaintenanceCycleTypePK", IsForeignKey=true)]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CodeSmith", "5.0.2.0")]
		public MachineMaintenanceCycleType MachineMaintenanceCycleType
		{
			get
			{
				return this._MachineMaintenanceCycleType.Entity;
			}
			set
			{
				MachineMaintenanceCycleType previousValue = this._MachineMaintenanceCycleType.Entity;
				if (((previousValue != value) 
							|| (this._MachineMaintenanceCycleType.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._MachineMaintenanceCycleType.Entity = null;
						previousValue.MachineMaintenanceScheduleRequests.Remove(this);
					}
					this._MachineMaintenanceCycleType.Entity = value;
					if ((value != null))
					{
						value.MachineMaintenanceScheduleRequests.Add(this);
						this._CycleEstimateDownTimeTypeFK = value.MachineMaintenanceCycleTypePK;
					}
					else
					{
						this._CycleEstimateDownTimeTypeFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("MachineMaintenanceCycleType");
				}
			}
		}
		
		/// <summary>
		/// Keyed on CycleRepeatTypeFK and paired with MachineMaintenanceScheduleRequests1, so one
		/// cycle type lists this request in a separate collection for each role.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="MachineMaintenanceCycleType_MachineMaintenanceScheduleRequest1", Storage="_MachineMaintenanceCycleType1", ThisKey="CycleRepeatTypeFK", OtherKey="MachineMaintenanceCycleTypePK", IsForeignKey=true)]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CodeSmith", "5.0.2.0")]
		public MachineMaintenanceCycleType MachineMaintenanceCycleType1
		{
			get
			{
				return this._MachineMaintenanceCycleType1.Entity;
			}
			set
			{
				MachineMaintenanceCycleType previousValue = this._MachineMaintenanceCycleType1.Entity;
				if (((previousValue != value) 
							|| (this._MachineMaintenanceCycleType1.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._MachineMaintenanceCycleType1.Entity = null;
						previousValue.MachineMaintenanceScheduleRequests1.Remove(this);
					}
					this._MachineMaintenanceCycleType1.Entity = value;
					if ((value != null))
					{
						value.MachineMaintenanceScheduleRequests1.Add(this);
						this._CycleRepeatTypeFK = value.MachineMaintenanceCycleTypePK;
					}
					else
					{
						this._CycleRepeatTypeFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("MachineMaintenanceCycleType1");
				}
			}
		}
		
		/// <summary>
		/// Keyed on CycleDueByTypeFK and paired with MachineMaintenanceScheduleRequests2. Assigning
		/// the same cycle type to all three roles adds this request to all three collections on it.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="MachineMaintenanceCycleType_MachineMaintenanceScheduleRequest2", Storage="_MachineMaintenanceCycleType2", ThisKey="CycleDueByTypeFK", OtherKey="MachineMaintenanceCycleTypePK", IsForeignKey=true)]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CodeSmith", "5.0.2.0")]
		public MachineMaintenanceCycleType MachineMaintenanceCycleType2
		{
			get
			{
				return this._MachineMaintenanceCycleType2.Entity;
			}
			set
			{
				MachineMaintenanceCycleType previousValue = this._MachineMaintenanceCycleType2.Entity;
				if (((previousValue != value) 
							|| (this._MachineMaintenanceCycleType2.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._MachineMaintenanceCycleType2.Entity = null;
						previousValue.MachineMaintenanceScheduleRequests2.Remove(this);
					}
					this._MachineMaintenanceCycleType2.Entity = value;
					if ((value != null))
					{
						value.MachineMaintenanceScheduleRequests2.Add(this);
						this._CycleDueByTypeFK = value.MachineMaintenanceCycleTypePK;
					}
					else
					{
						this._CycleDueByTypeFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("MachineMaintenanceCycleType2");
				}
			}
		}
		
		/// <summary>
		/// Keyed on MachineMaintenancePriorityFK, with the same detach, attach and key write steps
		/// as the associations above.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="MachineMaintenancePriority_MachineMaintenanceScheduleRequest", Storage="_MachineMaintenancePriority", ThisKey="MachineMaintenancePriorityFK", OtherKey="MachineMaintenancePriorityPK", IsForeignKey=true)]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CodeSmith", "5.0.2.0")]
		public MachineMaintenancePriority MachineMaintenancePriority
		{
			get
			{
				return this._MachineMaintenancePriority.Entity;
			}
			set
			{
				MachineMaintenancePriority previousValue = this._MachineMaintenancePriority.Entity;
				if (((previousValue != value) 
							|| (this._MachineMaintenancePriority.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._MachineMaintenancePriority.Entity = null;
						previousValue.MachineMaintenanceScheduleRequests.Remove(this);
					}
					this._MachineMaintenancePriority.Entity = value;
					if ((value != null))
					{
						value.MachineMaintenanceScheduleRequests.Add(this);
						this._MachineMaintenancePriorityFK = value.MachineMaintenancePriorityPK;
					}
					else
					{
						this._MachineMaintenancePriorityFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("MachineMaintenancePriority");
				}
			}
		}
		
		/// <summary>
		/// Keyed on ReminderFK, not on a column named after the reminder type.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="MachineMaintenanceReminder_MachineMaintenanceScheduleRequest", Storage="_MachineMaintenanceReminder", ThisKey="ReminderFK", OtherKey="MachineMaintenanceReminderPK", IsForeignKey=true)]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CodeSmith", "5.0.2.0")]
		public MachineMaintenanceReminder MachineMaintenanceReminder
		{
			get
			{
				return this._MachineMaintenanceReminder.Entity;
			}
			set
			{
				MachineMaintenanceReminder previousValue = this._MachineMaintenanceReminder.Entity;
				if (((previousValue != value) 
							|| (this._MachineMaintenanceReminder.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._MachineMaintenanceReminder.Entity = null;
						previousValue.MachineMaintenanceScheduleRequests.Remove(this);
					}
					this._MachineMaintenanceReminder.Entity = value;
					if ((value != null))
					{
						value.MachineMaintenanceScheduleRequests.Add(this);
						this._ReminderFK = value.MachineMaintenanceReminderPK;
					}
					else
					{
						this._ReminderFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("MachineMaintenanceReminder");
				}
			}
		}
		
		/// <summary>
		/// Keyed on MachineMaintenanceScheduleRequestStatusFK. Changing the status moves this
		/// request from the old status's collection to the new one's.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="MachineMaintenanceScheduleRequestStatus_MachineMaintenanceScheduleRequest", Storage="_MachineMaintenanceScheduleRequestStatus", ThisKey="MachineMaintenanceScheduleRequestStatusFK", OtherKey="MachineMaintenanceScheduleRequestStatusPK", IsForeignKey=true)]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CodeSmith", "5.0.2.0")]
		public MachineMaintenanceScheduleRequestStatus MachineMaintenanceScheduleRequestStatus
		{
			get
			{
				return this._MachineMaintenanceScheduleRequestStatus.Entity;
			}
			set
			{
				MachineMaintenanceScheduleRequestStatus previousValue = this._MachineMaintenanceScheduleRequestStatus.Entity;
				if (((previousValue != value) 
							|| (this._MachineMaintenanceScheduleRequestStatus.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._MachineMaintenanceScheduleRequestStatus.Entity = null;
						previousValue.MachineMaintenanceScheduleRequests.Remove(this);
					}
					this._MachineMaintenanceScheduleRequestStatus.Entity = value;
					if ((value != null))
					{
						value.MachineMaintenanceScheduleRequests.Add(this);
						this._MachineMaintenanceScheduleRequestStatusFK = value.MachineMaintenanceScheduleRequestStatusPK;
					}
					else
					{
						this._MachineMaintenanceScheduleRequestStatusFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("MachineMaintenanceScheduleRequestStatus");
				}
			}
		}
		
		/// <summary>
		/// Keyed on MachineMaintenanceScheduleTypeFK, with the same detach, attach and key write
		/// steps.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="MachineMaintenanceScheduleType_MachineMaintenanceScheduleRequest", Storage="_MachineMaintenanceScheduleType", ThisKey="MachineMaintenanceScheduleTypeFK", OtherKey="MachineMaintenanceScheduleTypePK", IsForeignKey=true)]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CodeSmith", "5.0.2.0")]
		public MachineMaintenanceScheduleType MachineMaintenanceScheduleType
		{
			get
			{
				return this._MachineMaintenanceScheduleType.Entity;
			}
			set
			{
				MachineMaintenanceScheduleType previousValue = this._MachineMaintenanceScheduleType.Entity;
				if (((previousValue != value) 
							|| (this._MachineMaintenanceScheduleType.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._MachineMaintenanceScheduleType.Entity = null;
						previousValue.MachineMaintenanceScheduleRequests.Remove(this);
					}
					this._MachineMaintenanceScheduleType.Entity = value;
					if ((value != null))
					{
						value.MachineMaintenanceScheduleRequests.Add(this);
						this._MachineMaintenanceScheduleTypeFK = value.MachineMaintenanceScheduleTypePK;
					}
					else
					{
						this._MachineMaintenanceScheduleTypeFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("MachineMaintenanceScheduleType");
				}
			}
		}
		
		/// <summary>
		/// Keyed on MachineMaintenanceScheduleWorkOrderFK. Many requests can point at one work
		/// order, and each is listed in that work order's MachineMaintenanceScheduleRequests
		/// collection.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="MachineMaintenanceScheduleWorkOrder_MachineMaintenanceScheduleRequest", Storage="_MachineMaintenanceScheduleWorkOrder", ThisKey="MachineMaintenanceScheduleWorkOrderFK", OtherKey="MachineMaintenanceScheduleWorkOrderPK", IsForeignKey=true)]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CodeSmith", "5.0.2.0")]
		public MachineMaintenanceScheduleWorkOrder MachineMaintenanceScheduleWorkOrder
		{
			get
			{
				return this._MachineMaintenanceScheduleWorkOrder.Entity;
			}
			set
			{
				MachineMaintenanceScheduleWorkOrder previousValue = this._MachineMaintenanceScheduleWorkOrder.Entity;
				if (((previousValue != value) 
							|| (this._MachineMaintenanceScheduleWorkOrder.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._MachineMaintenanceScheduleWorkOrder.Entity = null;
						previousValue.MachineMaintenanceScheduleRequests.Remove(this);
					}
					this._MachineMaintenanceScheduleWorkOrder.Entity = value;
					if ((value != null))
					{
						value.MachineMaintenanceScheduleRequests.Add(this);
						this._MachineMaintenanceScheduleWorkOrderFK = value.MachineMaintenanceScheduleWorkOrderPK;
					}
					else
					{
						this._MachineMaintenanceScheduleWorkOrderFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("MachineMaintenanceScheduleWorkOrder");
				}
			}
		}
		
		/// <summary>
		/// Keyed on ContractorFK. Setting null clears the contractor and removes this request from
		/// the previous party's collection.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Party_MachineMaintenanceScheduleRequest", Storage="_Party", ThisKey="ContractorFK", OtherKey="PartyPK", IsForeignKey=true)]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CodeSmith", "5.0.2.0")]
		public Party Party
		{
			get
			{
				return this._Party.Entity;
			}
			set
			{
				Party previousValue = this._Party.Entity;
				if (((previousValue != value) 
							|| (this._Party.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Party.Entity = null;
						previousValue.MachineMaintenanceScheduleRequests.Remove(this);
					}
					this._Party.Entity = value;
					if ((value != null))
					{
						value.MachineMaintenanceScheduleRequests.Add(this);
						this._ContractorFK = value.PartyPK;
					}
					else
					{
						this._ContractorFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("Party");
				}
			}
		}
		
		/// <summary>
		/// Creator association, keyed on CreatorFK and paired with the user's
		/// MachineMaintenanceScheduleRequests collection.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="User_MachineMaintenanceScheduleRequest", Storage="_User", ThisKey="CreatorFK", OtherKey="UserPK", IsForeignKey=true)]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CodeSmith", "5.0.2.0")]
		public User User
		{
			get
			{
				return this._User.Entity;
			}
			set
			{
				User previousValue = this._User.Entity;
				if (((previousValue != value) 
							|| (this._User.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._User.Entity = null;
						previousValue.MachineMaintenanceScheduleRequests.Remove(this);
					}
					this._User.Entity = value;
					if ((value != null))
					{
						value.MachineMaintenanceScheduleRequests.Add(this);
						this._CreatorFK = value.UserPK;
					}
					else
					{
						this._CreatorFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("User");
				}
			}
		}
		
		/// <summary>
		/// Internal worker association, keyed on InternalWorkerFK and paired with
		/// MachineMaintenanceScheduleRequests1, so one user can appear in more than one role on a
		/// request.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="User_MachineMaintenanceScheduleRequest1", Storage="_User1", ThisKey="InternalWorkerFK", OtherKey="UserPK", IsForeignKey=true)]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CodeSmith", "5.0.2.0")]
		public User User1
		{
			get
			{
				return this._User1.Entity;
			}
			set
			{
				User previousValue = this._User1.Entity;
				if (((previousValue != value) 
							|| (this._User1.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._User1.Entity = null;
						previousValue.MachineMaintenanceScheduleRequests1.Remove(this);
					}
					this._User1.Entity = value;
					if ((value != null))
					{
						value.MachineMaintenanceScheduleRequests1.Add(this);
						this._InternalWorkerFK = value.UserPK;
					}
					else
					{
						this._InternalWorkerFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("User1");
				}
			}
		}
		
		/// <summary>
		/// Supervisor association, keyed on SupervisorFK and paired with
		/// MachineMaintenanceScheduleRequests2.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="User_MachineMaintenanceScheduleRequest2", Storage="_User2", ThisKey="SupervisorFK", OtherKey="UserPK", IsForeignKey=true)]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CodeSmith", "5.0.2.0")]
		public User User2
		{
			get
			{
				return this._User2.Entity;
			}
			set
			{
				User previousValue = this._User2.Entity;
				if (((previousValue != value) 
							|| (this._User2.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._User2.Entity = null;
						previousValue.MachineMaintenanceScheduleRequests2.Remove(this);
					}
					this._User2.Entity = value;
					if ((value != null))
					{
						value.MachineMaintenanceScheduleRequests2.Add(this);
						this._SupervisorFK = value.UserPK;
					}
					else
					{
						this._SupervisorFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("User2");
				}
			}
		}
		#endregion

		#region Change Events and Methods
		/// <summary>
		/// One shared arguments object with an empty property name serves every PropertyChanging
		/// call. Listeners cannot tell from it which property is about to change.
		/// </summary>
		private static global::System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new global::System.ComponentModel.PropertyChangingEventArgs(string.Empty);
		
		[method: global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CodeSmith", "5.0.2.0")]
		public event global::System.ComponentModel.PropertyChangingEventHandler PropertyChanging;
		
		[method: global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CodeSmith", "5.0.2.0")]
		public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Called before each change to a field, an association or the child set, so subscribers,
		/// including the LINQ to SQL change tracker, see the entity while it still holds its old
		/// values.
		/// </summary>
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CodeSmith", "5.0.2.0")]
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Raised after the change, carrying the property's name. Association setters pass the
		/// association name, such as Division, rather than the key column's name.
		/// </summary>
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CodeSmith", "5.0.2.0")]
		protected virtual void SendPropertyChanged(string propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
			}
		}
		#endregion
		
		#region Associations
		/// <summary>
		/// Runs when an item joins the EntitySet. It marks this request as changing and points the
		/// item's MachineMaintenanceScheduleRequest at this request.
		/// </summary>
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CodeSmith", "5.0.2.0")]
		private void attach_MachineMaintenanceRequiredItems(MachineMaintenanceRequiredItem entity)
		{
			this.SendPropertyChanging();
			entity.MachineMaintenanceScheduleRequest = this;
		}
		
		/// <summary>
		/// Runs when an item leaves the EntitySet, including through the Remove calls in Replace
		/// and Delete above. It clears the item's back reference.
		/// </summary>
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("CodeSmith", "5.0.2.0")]
		private void detach_MachineMaintenanceRequiredItems(MachineMaintenanceRequiredItem entity)
		{
			this.SendPropertyChanging();
			entity.MachineMaintenanceScheduleRequest = null;
		}
		#endregion


		#region Partial Methods
		/// <summary>
		/// Partial hooks with no body here. Any hook that no other part of the class implements has
		/// its calls removed at compile time, so the setters above pay nothing for it.
		/// </summary>
		partial void OnCreated();
		/// <summary>
		/// Changing hooks receive the incoming value while the field still holds the old one.
		/// Changed hooks run after the field is stored and PropertyChanged has been raised.
		/// </summary>
		partial void OnMachineMaintenanceScheduleRequestPKChanging(int value);
		
		partial void OnMachineMaintenanceScheduleRequestPKChanged();
		
		partial void OnCycleDueByTypeFKChanging(System.Nullable<int> value);
		
		partial void OnCycleDueByTypeFKChanged();
		
		partial void OnCycleEstimateDownTimeTypeFKChanging(System.Nullable<int> value);
		
		partial void OnCycleEstimateDownTimeTypeFKChanged();
		
		partial void OnCycleRepeatTypeFKChanging(System.Nullable<int> value);
		
		partial void OnCycleRepeatTypeFKChanged();
		
		partial void OnContractorFKChanging(System.Nullable<int> value);
		
		partial void OnContractorFKChanged();
		
		partial void OnCreatorFKChanging(System.Nullable<int> value);
		
		partial void OnCreatorFKChanged();
		
		partial void OnDivisionFKChanging(System.Nullable<int> value);
		
		partial void OnDivisionFKChanged();
		
		partial void OnFailureTypeFKChanging(System.Nullable<int> value);
		
		partial void OnFailureTypeFKChanged();
		
		partial void OnInternalWorkerFKChanging(System.Nullable<int> value);
		
		partial void OnInternalWorkerFKChanged();
		
		partial void OnMachineFKChanging(System.Nullable<int> value);
		
		partial void OnMachineFKChanged();
		
		partial void OnMachineAvailabilityFKChanging(System.Nullable<int> value);
		
		partial void OnMachineAvailabilityFKChanged();
		
		partial void OnMachineMaintenancePriorityFKChanging(System.Nullable<int> value);
		
		partial void OnMachineMaintenancePriorityFKChanged();
		
		partial void OnMachineMaintenanceScheduleRequestStatusFKChanging(System.Nullable<int> value);
		
		partial void OnMachineMaintenanceScheduleRequestStatusFKChanged();
		
		partial void OnMachineMaintenanceScheduleTypeFKChanging(System.Nullable<int> value);
		
		partial void OnMachineMaintenanceScheduleTypeFKChanged();
		
		partial void OnMachineMaintenanceScheduleWorkOrderFKChanging(System.Nullable<int> value);
		
		partial void OnMachineMaintenanceScheduleWorkOrderFKChanged();
		
		partial void OnReminderFKChanging(System.Nullable<int> value);
		
		partial void OnReminderFKChanged();
		
		partial void OnSupervisorFKChanging(System.Nullable<int> value);
		
		partial void OnSupervisorFKChanged();
		
		partial void OnCycleDueByChanging(System.Nullable<int> value);
		
		partial void OnCycleDueByChanged();
		
		partial void OnCycleEstimateDownTimeChanging(System.Nullable<int> value);
		
		partial void OnCycleEstimateDownTimeChanged();
		
		partial void OnCycleRepeatsChanging(System.Nullable<int> value);
		
		partial void OnCycleRepeatsChanged();
		
		partial void OnMaintenanceScheduleRequestNumberChanging(System.Nullable<int> value);
		
		partial void OnMaintenanceScheduleRequestNumberChanged();
		
		partial void OnCodeChanging(string value);
		
		partial void OnCodeChanged();
		
		partial void OnDisplayKeyChanging(string value);
		
		partial void OnDisplayKeyChanged();
		
		partial void OnNameChanging(string value);
		
		partial void OnNameChanged();
		
		partial void OnDescriptionChanging(string value);
		
		partial void OnDescriptionChanged();
		
		partial void OnCycleStartAtChanging(string value);
		
		partial void OnCycleStartAtChanged();
		
		partial void OnCreateDateTimeChanging(System.Nullable<System.DateTime> value);
		
		partial void OnCreateDateTimeChanged();
		
		partial void OnCycleStartFromChanging(System.Nullable<System.DateTime> value);
		
		partial void OnCycleStartFromChanged();
		
		partial void OnLastRunDateTimeChanging(System.Nullable<System.DateTime> value);
		
		partial void OnLastRunDateTimeChanged();
		
		partial void OnNeededByDateChanging(System.Nullable<System.DateTime> value);
		
		partial void OnNeededByDateChanged();
		
		partial void OnCauseNotesChanging(string value);
		
		partial void OnCauseNotesChanged();
		
		partial void OnInstructionsChanging(string value);
		
		partial void OnInstructionsChanged();
		
		partial void OnNotesChanging(string value);
		
		partial void OnNotesChanged();
		
		partial void OnResolutionNotesChanging(string value);
		
		partial void OnResolutionNotesChanged();
		
		/// <summary>
		/// The column's Storage names _LastAccess, so LINQ to SQL writes refreshed row versions
		/// straight into the field. These hooks therefore run only when code assigns LastAccess
		/// itself.
		/// </summary>
		partial void OnLastAccessChanging(System.Data.Linq.Binary value);
		
		partial void OnLastAccessChanged();
		#endregion

	}
}
#pragma warning restore 1591
