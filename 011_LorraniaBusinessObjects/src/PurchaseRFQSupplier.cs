/*
 * Maps one row of dbo.PurchaseRFQSupplier to an entity for LINQ to SQL. The row is a supplier
 * invited to quote, and the entity adds a plain, editable list of lines on top of the mapped line
 * set. Column setters raise PropertyChanging before and PropertyChanged after each real change,
 * which is how a LINQ to SQL DataContext tracks edits. Keys and their entity references are kept
 * in step: assigning Party, Party1 or PurchaseOrderBidStatus rewrites the key and the other side's
 * collection, while a raw key can be set only before its reference holds a value. Lines are edited
 * through AddPurchaseRFQSupplierLine, ReplacePurchaseRFQSupplierLine and
 * DeletePurchaseRFQSupplierLine. These act on PurchaseRFQSupplierLineList and record removals in
 * DeletedPurchaseRFQSupplierLineList.
 */
namespace Lorrania.BusinessObjects
{
    using System;
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.Data;
    using System.Collections.Generic;
    using System.Linq.Expressions;
    using System.ComponentModel;
    using System.Collections.ObjectModel;
    
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.PurchaseRFQSupplier")]
    public class PurchaseRFQSupplier : BusinessEntityBase, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
    {
        
        /// <summary>
        /// Shared by every PropertyChanging event; it carries no property name, so listeners learn
        /// only that some member of this entity is about to change.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
        
        private int _PurchaseRFQSupplierPK;
        
        private System.Nullable<int> _ContactFK;
        
        private System.Nullable<int> _PurchaseOrderBidStatusFK;
        
        private System.Nullable<int> _SupplierFK;
        
        private System.Nullable<bool> _IsUsed;
        
        private System.Nullable<System.DateTime> _DateResponded;
        
        private System.Nullable<System.DateTime> _DateSubmitted;
        
        private string _Comment;
        
        /// <summary>
        /// Row version filled in by the database; see LastAccess.
        /// </summary>
        private System.Data.Linq.Binary _LastAccess;
        
        /// <summary>
        /// Mapped child lines, loaded and tracked by LINQ to SQL; kept apart from
        /// PurchaseRFQSupplierLineList, which is what the Add, Replace and Delete methods edit.
        /// </summary>
        private EntitySet<PurchaseRFQSupplierLine> _PurchaseRFQSupplierLines;
        
        /// <summary>
        /// Entity behind ContactFK, exposed as Party and Contact.
        /// </summary>
        private EntityRef<Party> _Party;
        
        private EntityRef<PurchaseOrderBidStatus> _PurchaseOrderBidStatus;
        
        /// <summary>
        /// Second Party reference, behind SupplierFK, exposed as Party1 and Supplier.
        /// </summary>
        private EntityRef<Party> _Party1;
		
		#region Property Declarations
		
        /// <summary>
        /// Maps the base class identifier onto the identity primary key, so it reads 0 until the
        /// row is inserted and the key is synced back.
        /// </summary>
        public override int Id
        {
            get { return PurchaseRFQSupplierPK; }
            set { PurchaseRFQSupplierPK = value; }
        }
        /// <summary>
        /// Contact and Supplier are aliases for Party and Party1, so setting them also keeps the
        /// key, the reference and the party's collection in step.
        /// </summary>
        public Party Contact
        {
            get { return Party; }
            set { Party = value; }
        }
        public Party Supplier
        {
            get { return Party1; }
            set { Party1 = value; }
        }
		
        /// <summary>
        /// Starts empty and is a plain collection, separate from the mapped
        /// PurchaseRFQSupplierLines set.
        /// </summary>
        private ObservableCollection<PurchaseRFQSupplierLine> _purchaseRFQSupplierLineList = new ObservableCollection<PurchaseRFQSupplierLine>();
        public ObservableCollection<PurchaseRFQSupplierLine> PurchaseRFQSupplierLineList
        {
            get { return _purchaseRFQSupplierLineList; }
            set 
            { 
                _purchaseRFQSupplierLineList = value;
				// Replacing the list starts a fresh, empty deleted list, dropping removals
				// recorded against the old list. A null list makes the deleted list null too,
				// after which Add, Replace and Delete throw NullReferenceException.
				if (_purchaseRFQSupplierLineList != null)
					_deletedPurchaseRFQSupplierLineList = new ObservableCollection<PurchaseRFQSupplierLine>();
				else
					_deletedPurchaseRFQSupplierLineList = null;
            }
        }
        
        /// <summary>
        /// Holds lines removed through DeletePurchaseRFQSupplierLine; it has no setter and is reset
        /// only by the PurchaseRFQSupplierLineList setter.
        /// </summary>
        private ObservableCollection<PurchaseRFQSupplierLine> _deletedPurchaseRFQSupplierLineList = new ObservableCollection<PurchaseRFQSupplierLine>();
        public ObservableCollection<PurchaseRFQSupplierLine> DeletedPurchaseRFQSupplierLineList
        {
            get { return _deletedPurchaseRFQSupplierLineList; }
        }
		#endregion Property Declarations
		
		#region Add, Replace, Delete for Collection Properties
		public void AddPurchaseRFQSupplierLine(PurchaseRFQSupplierLine purchaseRFQSupplierLine)
		{
			// Adds to the working list only; the mapped PurchaseRFQSupplierLines set is not
			// touched.
			PurchaseRFQSupplierLineList.Add(purchaseRFQSupplierLine);
		}

		public void ReplacePurchaseRFQSupplierLine(PurchaseRFQSupplierLine oldPurchaseRFQSupplierLine, PurchaseRFQSupplierLine newPurchaseRFQSupplierLine)
		{
			// If the old line is absent, IndexOf gives -1 and RemoveAt throws
			// ArgumentOutOfRangeException before anything changes. Otherwise the new line takes
			// the same position: replacing the second of three lines (index 1) leaves the new one
			// at index 1.
			int oldIndex = PurchaseRFQSupplierLineList.IndexOf(oldPurchaseRFQSupplierLine);
			
			PurchaseRFQSupplierLineList.RemoveAt(oldIndex);
			// A line whose Id is 0 is also taken out of the mapped set, which runs
			// detach_PurchaseRFQSupplierLines and clears its back reference; lines with any other
			// Id stay in the set. The old line is not added to the deleted list.
			if (oldPurchaseRFQSupplierLine.Id == 0 && PurchaseRFQSupplierLines != null)
				PurchaseRFQSupplierLines.Remove(oldPurchaseRFQSupplierLine);
			
			PurchaseRFQSupplierLineList.Insert(oldIndex, newPurchaseRFQSupplierLine);
		}

		public void DeletePurchaseRFQSupplierLine(PurchaseRFQSupplierLine purchaseRFQSupplierLine)
		{
			// The line is recorded as deleted even when it is not in the working list, and a
			// repeated call records it twice.
			DeletedPurchaseRFQSupplierLineList.Add(purchaseRFQSupplierLine);
			
			PurchaseRFQSupplierLineList.Remove(purchaseRFQSupplierLine);
			// As in ReplacePurchaseRFQSupplierLine, only a line with Id 0 leaves the mapped set
			// here; any other line stays there and is tracked only through the deleted list.
			if (purchaseRFQSupplierLine.Id == 0 && PurchaseRFQSupplierLines != null)
				PurchaseRFQSupplierLines.Remove(purchaseRFQSupplierLine);
		}
		#endregion Add, Replace, Delete for Collection Properties
		
		public PurchaseRFQSupplier()
        {
			// The set calls attach_PurchaseRFQSupplierLines for each line added and
			// detach_PurchaseRFQSupplierLines for each line removed, keeping every line's
			// PurchaseRFQSupplier reference on its owner.
			this._PurchaseRFQSupplierLines = new EntitySet<PurchaseRFQSupplierLine>(new Action<PurchaseRFQSupplierLine>(this.attach_PurchaseRFQSupplierLines), new Action<PurchaseRFQSupplierLine>(this.detach_PurchaseRFQSupplierLines));
			// Default references hold no loaded or assigned value, so the key setters accept raw
			// keys until a reference is loaded or set.
			this._Party = default(EntityRef<Party>);
			this._PurchaseOrderBidStatus = default(EntityRef<PurchaseOrderBidStatus>);
			this._Party1 = default(EntityRef<Party>);
        }
		
		/// <summary>
		/// The database assigns this identity key and AutoSync.OnInsert copies it back after
		/// insert. Like every column setter here, it raises PropertyChanging before and
		/// PropertyChanged after the write, and neither when the value is unchanged.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PurchaseRFQSupplierPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int PurchaseRFQSupplierPK
		{
			get
			{
				return this._PurchaseRFQSupplierPK;
			}
			set
			{
				if ((this._PurchaseRFQSupplierPK != value))
				{
					this.SendPropertyChanging();
					this._PurchaseRFQSupplierPK = value;
					this.SendPropertyChanged("PurchaseRFQSupplierPK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ContactFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> ContactFK
		{
			get
			{
				return this._ContactFK;
			}
			set
			{
				if ((this._ContactFK != value))
				{
					// Once the Party reference holds a value, the key must be changed through
					// Party or Contact. For example, after Contact is given a party with PartyPK
					// 7, setting ContactFK to 9 throws, while setting it to 7 does nothing.
					if (this._Party.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ContactFK = value;
					this.SendPropertyChanged("ContactFK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PurchaseOrderBidStatusFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> PurchaseOrderBidStatusFK
		{
			get
			{
				return this._PurchaseOrderBidStatusFK;
			}
			set
			{
				if ((this._PurchaseOrderBidStatusFK != value))
				{
					// Same rule as ContactFK, tied to the PurchaseOrderBidStatus reference.
					if (this._PurchaseOrderBidStatus.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._PurchaseOrderBidStatusFK = value;
					this.SendPropertyChanged("PurchaseOrderBidStatusFK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SupplierFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> SupplierFK
		{
			get
			{
				return this._SupplierFK;
			}
			set
			{
				if ((this._SupplierFK != value))
				{
					// Same rule, tied to Party1 and Supplier.
					if (this._Party1.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._SupplierFK = value;
					this.SendPropertyChanged("SupplierFK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsUsed", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> IsUsed
		{
			get
			{
				return this._IsUsed;
			}
			set
			{
				// Lifted nullable comparison: null against null counts as equal and raises no
				// events, while null against false counts as a change.
				if ((this._IsUsed != value))
				{
					this.SendPropertyChanging();
					this._IsUsed = value;
					this.SendPropertyChanged("IsUsed");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateResponded", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> DateResponded
		{
			get
			{
				return this._DateResponded;
			}
			set
			{
				if ((this._DateResponded != value))
				{
					this.SendPropertyChanging();
					this._DateResponded = value;
					this.SendPropertyChanged("DateResponded");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateSubmitted", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> DateSubmitted
		{
			get
			{
				return this._DateSubmitted;
			}
			set
			{
				if ((this._DateSubmitted != value))
				{
					this.SendPropertyChanging();
					this._DateSubmitted = value;
					this.SendPropertyChanged("DateSubmitted");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Comment", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string Comment
		{
			get
			{
				return this._Comment;
			}
			set
			{
				// Strings compare by value, so assigning equal text raises no events; null and an
				// empty string count as different.
				if ((this._Comment != value))
				{
					this.SendPropertyChanging();
					this._Comment = value;
					this.SendPropertyChanged("Comment");
				}
			}
		}
		
		/// <summary>
		/// The database sets this on every write. IsVersion makes LINQ to SQL use it as the
		/// concurrency check on update and delete, and AutoSync.Always reads the new value back
		/// after each insert and update; all other columns use UpdateCheck.Never, so this is the
		/// only one compared.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastAccess", AutoSync=AutoSync.Always, DbType="rowversion", IsDbGenerated=true, IsVersion=true, UpdateCheck=UpdateCheck.Never)]
		public System.Data.Linq.Binary LastAccess
		{
			get
			{
				return this._LastAccess;
			}
			set
			{
				if ((this._LastAccess != value))
				{
					this.SendPropertyChanging();
					this._LastAccess = value;
					this.SendPropertyChanged("LastAccess");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="PurchaseRFQSupplier_PurchaseRFQSupplierLine", Storage="_PurchaseRFQSupplierLines", ThisKey="PurchaseRFQSupplierPK", OtherKey="PurchaseRFQSupplierFK")]
		public EntitySet<PurchaseRFQSupplierLine> PurchaseRFQSupplierLines
		{
			get
			{
				return this._PurchaseRFQSupplierLines;
			}
			set
			{
				// Assign replaces the contents of the set, so the detach and attach callbacks run
				// for lines taken out and put in.
				this._PurchaseRFQSupplierLines.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Party_PurchaseRFQSupplier", Storage="_Party", ThisKey="ContactFK", OtherKey="PartyPK", IsForeignKey=true)]
		public Party Party
		{
			get
			{
				return this._Party.Entity;
			}
			set
			{
				Party previousValue = this._Party.Entity;
				// The second test lets the first assignment through even when it equals the
				// current null entity, which marks the reference as assigned and clears ContactFK.
				if (((previousValue != value) 
							|| (this._Party.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before leaving the old party's collection, so
						// if that collection calls back into this setter with null, previousValue
						// is already null and the setter does nothing.
						this._Party.Entity = null;
						previousValue.PurchaseRFQSuppliers.Remove(this);
					}
					this._Party.Entity = value;
					if ((value != null))
					{
						value.PurchaseRFQSuppliers.Add(this);
						// The key is written to the field, not through ContactFK, whose setter
						// would now throw. Moving from a party with PartyPK 3 to one with PartyPK
						// 7 takes the row out of the first party's PurchaseRFQSuppliers, adds it
						// to the second's and sets ContactFK to 7; assigning null sets it to null.
						this._ContactFK = value.PartyPK;
					}
					else
					{
						this._ContactFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("Party");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="PurchaseOrderBidStatus_PurchaseRFQSupplier", Storage="_PurchaseOrderBidStatus", ThisKey="PurchaseOrderBidStatusFK", OtherKey="PurchaseOrderBidStatusPK", IsForeignKey=true)]
		public PurchaseOrderBidStatus PurchaseOrderBidStatus
		{
			get
			{
				return this._PurchaseOrderBidStatus.Entity;
			}
			set
			{
				// Same steps as Party, against the bid status's PurchaseRFQSuppliers and
				// PurchaseOrderBidStatusFK.
				PurchaseOrderBidStatus previousValue = this._PurchaseOrderBidStatus.Entity;
				if (((previousValue != value) 
							|| (this._PurchaseOrderBidStatus.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._PurchaseOrderBidStatus.Entity = null;
						previousValue.PurchaseRFQSuppliers.Remove(this);
					}
					this._PurchaseOrderBidStatus.Entity = value;
					if ((value != null))
					{
						value.PurchaseRFQSuppliers.Add(this);
						this._PurchaseOrderBidStatusFK = value.PurchaseOrderBidStatusPK;
					}
					else
					{
						this._PurchaseOrderBidStatusFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("PurchaseOrderBidStatus");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Party_PurchaseRFQSupplier1", Storage="_Party1", ThisKey="SupplierFK", OtherKey="PartyPK", IsForeignKey=true)]
		public Party Party1
		{
			get
			{
				return this._Party1.Entity;
			}
			set
			{
				// Same steps as Party, but against PurchaseRFQSuppliers1, the party's collection
				// for this second association, and SupplierFK.
				Party previousValue = this._Party1.Entity;
				if (((previousValue != value) 
							|| (this._Party1.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Party1.Entity = null;
						previousValue.PurchaseRFQSuppliers1.Remove(this);
					}
					this._Party1.Entity = value;
					if ((value != null))
					{
						value.PurchaseRFQSuppliers1.Add(this);
						this._SupplierFK = value.PartyPK;
					}
					else
					{
						this._SupplierFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("Party1");
				}
			}
		}
		
		public event System.ComponentModel.PropertyChangingEventHandler PropertyChanging;
		
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Called before each write; LINQ to SQL change tracking uses this event to keep the
		/// original values before they change.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Runs when a line joins PurchaseRFQSupplierLines; this entity reports a change first,
		/// then becomes the line's owner.
		/// </summary>
		private void attach_PurchaseRFQSupplierLines(PurchaseRFQSupplierLine entity)
		{
			this.SendPropertyChanging();
			entity.PurchaseRFQSupplier = this;
		}
		
		/// <summary>
		/// Runs when a line leaves the set and clears the line's owner, so it no longer points at
		/// this supplier.
		/// </summary>
		private void detach_PurchaseRFQSupplierLines(PurchaseRFQSupplierLine entity)
		{
			this.SendPropertyChanging();
			entity.PurchaseRFQSupplier = null;
		}
    }
}
