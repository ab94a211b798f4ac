/*
 * Maps one row of the ItemInventory table to an object holding an item's stock quantities, costs,
 * and last order and transaction dates, plus the Item rows that point back to it. Every column
 * setter follows the same order: return if the value is unchanged, call the partial Changing hook,
 * raise PropertyChanging, store the value, raise PropertyChanged with the property name, then call
 * the partial Changed hook. A LINQ to SQL change tracker listens to these events to learn which
 * entities to write back on submit. Optimistic concurrency rests only on the LastAccess
 * rowversion, because every other column opts out of update checks. Warning 1591 is switched off
 * so public members need no XML doc comments.
 */
#pragma warning disable 1591

namespace Lorrania.BusinessObjects
{
	using System.Data.Linq.Mapping;
	using System.Data.Linq;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ItemInventory")]
	public partial class ItemInventory : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One shared argument object serves every PropertyChanging event. Its property name is
		/// empty, so listeners learn only that this entity is about to change, not which property,
		/// and no new object is allocated per change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _ItemInventoryPK;

		private System.Nullable<decimal> _QuantityOnHand;

		private System.Nullable<decimal> _QuantityReserved;

		private System.Nullable<decimal> _QuantityDemand;

		private System.Nullable<decimal> _QuantityWorkInProcess;

		private System.Nullable<decimal> _QuantityPull;

		private System.Nullable<decimal> _QuantityOrdered;

		private System.Nullable<decimal> _StandardCost;

		private System.Nullable<decimal> _LastCost;

		private System.Nullable<decimal> _AverageCost;
		
		private System.Nullable<decimal> _LandedCost;

		private System.Nullable<System.DateTime> _LastOrderDate;

		private System.Nullable<System.DateTime> _LastTransactionDate;

		/// <summary>
		/// Raw bytes of the SQL Server rowversion, which the server sets itself on every insert and
		/// update.
		/// </summary>
		private System.Data.Linq.Binary _LastAccess;

		/// <summary>
		/// Child Item rows whose ItemInventoryFK equals this row's key. The set is created once in
		/// the constructor and is never replaced.
		/// </summary>
		private EntitySet<Item> _Items;

		#region Extensibility Method Definitions
		/// <summary>
		/// Partial hooks that another part of this partial class may implement. Calls to any hook
		/// left unimplemented are removed by the compiler, so they cost nothing.
		/// </summary>
		partial void OnCreated();
		partial void OnItemInventoryPKChanging(int value);
		partial void OnItemInventoryPKChanged();
		partial void OnQuantityOnHandChanging(System.Nullable<decimal> value);
		partial void OnQuantityOnHandChanged();
		partial void OnQuantityReservedChanging(System.Nullable<decimal> value);
		partial void OnQuantityReservedChanged();
		partial void OnQuantityDemandChanging(System.Nullable<decimal> value);
		partial void OnQuantityDemandChanged();
		partial void OnQuantityWorkInProcessChanging(System.Nullable<decimal> value);
		partial void OnQuantityWorkInProcessChanged();
		partial void OnQuantityPullChanging(System.Nullable<decimal> value);
		partial void OnQuantityPullChanged();
		partial void OnQuantityOrderedChanging(System.Nullable<decimal> value);
		partial void OnQuantityOrderedChanged();
		partial void OnStandardCostChanging(System.Nullable<decimal> value);
		partial void OnStandardCostChanged();
		partial void OnLastCostChanging(System.Nullable<decimal> value);
		partial void OnLastCostChanged();
		partial void OnAverageCostChanging(System.Nullable<decimal> value);
		partial void OnAverageCostChanged();
		partial void OnLastOrderDateChanging(System.Nullable<System.DateTime> value);
		partial void OnLastOrderDateChanged();
		partial void OnLastTransactionDateChanging(System.Nullable<System.DateTime> value);
		partial void OnLastTransactionDateChanged();
		partial void OnLastAccessChanging(System.Data.Linq.Binary value);
		partial void OnLastAccessChanged();
		#endregion
		

		public ItemInventory()
		{
			// The attach and detach callbacks keep each Item's back reference in step when items
			// are added to or removed from the set.
			this._Items = new EntitySet<Item>(new Action<Item>(this.attach_Items), new Action<Item>(this.detach_Items));
			OnCreated();
		}

		/// <summary>
		/// The database identity fills the key on insert, and AutoSync.OnInsert reads it back
		/// afterwards, so a new entity holds 0 until it is submitted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ItemInventoryPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int ItemInventoryPK
		{
			get
			{
				return this._ItemInventoryPK;
			}
			set
			{
				// An unchanged value returns early, so no events fire and the tracker does not
				// treat the entity as modified.
				if ((this._ItemInventoryPK != value))
				{
					this.OnItemInventoryPKChanging(value);
					// PropertyChanging must fire before the field is overwritten. LINQ to SQL
					// copies the original values on this event, and raising it after the
					// assignment would lose the old value the update is built from.
					this.SendPropertyChanging();
					this._ItemInventoryPK = value;
					this.SendPropertyChanged("ItemInventoryPK");
					this.OnItemInventoryPKChanged();
				}
			}
		}

		/// <summary>
		/// Decimal(15,3) allows 12 digits before the point and 3 after. UpdateCheck.Never keeps
		/// this column out of the concurrency check, which uses LastAccess instead.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuantityOnHand", DbType="Decimal(15,3)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> QuantityOnHand
		{
			get
			{
				return this._QuantityOnHand;
			}
			set
			{
				// This is a lifted comparison: null against null counts as equal and null against
				// 0 as different. 5.0m against 5.00m is also equal because decimal equality
				// ignores scale, so changing only trailing zeros raises nothing.
				if ((this._QuantityOnHand != value))
				{
					this.OnQuantityOnHandChanging(value);
					this.SendPropertyChanging();
					this._QuantityOnHand = value;
					this.SendPropertyChanged("QuantityOnHand");
					this.OnQuantityOnHandChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuantityReserved", DbType="Decimal(15,3)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> QuantityReserved
		{
			get
			{
				return this._QuantityReserved;
			}
			set
			{
				if ((this._QuantityReserved != value))
				{
					this.OnQuantityReservedChanging(value);
					this.SendPropertyChanging();
					this._QuantityReserved = value;
					this.SendPropertyChanged("QuantityReserved");
					this.OnQuantityReservedChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuantityDemand", DbType="Decimal(15,3)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> QuantityDemand
		{
			get
			{
				return this._QuantityDemand;
			}
			set
			{
				if ((this._QuantityDemand != value))
				{
					this.OnQuantityDemandChanging(value);
					this.SendPropertyChanging();
					this._QuantityDemand = value;
					this.SendPropertyChanged("QuantityDemand");
					this.OnQuantityDemandChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuantityWorkInProcess", DbType="Decimal(15,3)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> QuantityWorkInProcess
		{
			get
			{
				return this._QuantityWorkInProcess;
			}
			set
			{
				if ((this._QuantityWorkInProcess != value))
				{
					this.OnQuantityWorkInProcessChanging(value);
					this.SendPropertyChanging();
					this._QuantityWorkInProcess = value;
					this.SendPropertyChanged("QuantityWorkInProcess");
					this.OnQuantityWorkInProcessChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuantityPull", DbType="Decimal(15,3)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> QuantityPull
		{
			get
			{
				return this._QuantityPull;
			}
			set
			{
				if ((this._QuantityPull != value))
				{
					this.OnQuantityPullChanging(value);
					this.SendPropertyChanging();
					this._QuantityPull = value;
					this.SendPropertyChanged("QuantityPull");
					this.OnQuantityPullChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuantityOrdered", DbType="Decimal(15,3)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> QuantityOrdered
		{
			get
			{
				return this._QuantityOrdered;
			}
			set
			{
				if ((this._QuantityOrdered != value))
				{
					this.OnQuantityOrderedChanging(value);
					this.SendPropertyChanging();
					this._QuantityOrdered = value;
					this.SendPropertyChanged("QuantityOrdered");
					this.OnQuantityOrderedChanged();
				}
			}
		}

		/// <summary>
		/// Decimal(17,5) allows 12 digits before the point and 5 after, so costs keep two more
		/// fractional digits than the Decimal(15,3) quantities.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StandardCost", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> StandardCost
		{
			get
			{
				return this._StandardCost;
			}
			set
			{
				if ((this._StandardCost != value))
				{
					this.OnStandardCostChanging(value);
					this.SendPropertyChanging();
					this._StandardCost = value;
					this.SendPropertyChanged("StandardCost");
					this.OnStandardCostChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastCost", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> LastCost
		{
			get
			{
				return this._LastCost;
			}
			set
			{
				if ((this._LastCost != value))
				{
					this.OnLastCostChanging(value);
					this.SendPropertyChanging();
					this._LastCost = value;
					this.SendPropertyChanged("LastCost");
					this.OnLastCostChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AverageCost", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> AverageCost
		{
			get
			{
				return this._AverageCost;
			}
			set
			{
				if ((this._AverageCost != value))
				{
					this.OnAverageCostChanging(value);
					this.SendPropertyChanging();
					this._AverageCost = value;
					this.SendPropertyChanged("AverageCost");
					this.OnAverageCostChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LandedCost", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> LandedCost
		{
			get
			{
				return this._LandedCost;
			}
			set
			{
				if ((this._LandedCost != value))
				{
					this.SendPropertyChanging();
					this._LandedCost = value;
					this.SendPropertyChanged("LandedCost");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastOrderDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> LastOrderDate
		{
			get
			{
				return this._LastOrderDate;
			}
			set
			{
				if ((this._LastOrderDate != value))
				{
					this.OnLastOrderDateChanging(value);
					this.SendPropertyChanging();
					this._LastOrderDate = value;
					this.SendPropertyChanged("LastOrderDate");
					this.OnLastOrderDateChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastTransactionDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> LastTransactionDate
		{
			get
			{
				return this._LastTransactionDate;
			}
			set
			{
				if ((this._LastTransactionDate != value))
				{
					this.OnLastTransactionDateChanging(value);
					this.SendPropertyChanging();
					this._LastTransactionDate = value;
					this.SendPropertyChanged("LastTransactionDate");
					this.OnLastTransactionDateChanged();
				}
			}
		}

		/// <summary>
		/// This is the version column. LINQ to SQL puts its original value in the WHERE clause of
		/// updates and deletes, so a row changed elsewhere since it was read raises
		/// ChangeConflictException on submit. AutoSync.Always reloads the new value after each
		/// insert and update.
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
					this.OnLastAccessChanging(value);
					this.SendPropertyChanging();
					this._LastAccess = value;
					this.SendPropertyChanged("LastAccess");
					this.OnLastAccessChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ItemInventory_Item", Storage="_Items", ThisKey="ItemInventoryPK", OtherKey="ItemInventoryFK")]
		public EntitySet<Item> Items
		{
			get
			{
				return this._Items;
			}
			set
			{
				// Assign replaces the contents of the existing set, not the set object itself, so
				// the attach and detach callbacks stay wired and every added item passes through
				// attach_Items.
				this._Items.Assign(value);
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

		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				// Each call builds fresh arguments that carry the property name, unlike the shared
				// empty-named PropertyChanging arguments.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// The EntitySet calls this when an Item is added. Raising PropertyChanging first lets the
		/// tracker record this entity before the association changes; only then is the Item pointed
		/// at this row.
		/// </summary>
		private void attach_Items(Item entity)
		{
			this.SendPropertyChanging();
			entity.ItemInventory = this;
		}

		private void detach_Items(Item entity)
		{
			this.SendPropertyChanging();
			// Clears the removed Item's reference so it no longer points at this inventory row.
			entity.ItemInventory = null;
		}

        /// <summary>
        /// Lets code written against BusinessEntityBase read and set the key through Id. Setting it
        /// runs the full ItemInventoryPK setter, events and hooks included.
        /// </summary>
        public override int Id
        {
            get
            {
                return ItemInventoryPK;
            }
            set
            {
                ItemInventoryPK = value;
            }
        }
    }
}
#pragma warning restore 1591
