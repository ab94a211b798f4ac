/*
 * Maps one row of the dbo.WorkOrderJob table for LINQ to SQL. The row holds nullable keys to a
 * work order, sales order, sales order line and lot, plus order numbers, a quantity and a
 * rowversion. Each column setter ignores an equal value. Otherwise it runs the partial Changing
 * hook, raises PropertyChanging, stores the value, raises PropertyChanged and runs the Changed
 * hook, so a change tracker hears of every edit before it lands. The four association properties
 * keep the entity reference, the raw key field and the other side's WorkOrderJobs collection in
 * step. Once a reference is loaded or assigned, its key property can no longer be set directly.
 */
#pragma warning disable 1591

namespace Lorrania.BusinessObjects
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.WorkOrderJob")]
	public partial class WorkOrderJob : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty property name is passed to every PropertyChanging
		/// call, so no allocation happens per edit, but listeners are never told which property is
		/// about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _WorkOrderJobPK;
		
		private System.Nullable<int> _WorkOrderFK;
		
		private System.Nullable<int> _SalesOrderFK;
		
		private System.Nullable<int> _SalesOrderLineFK;
		
		private System.Nullable<int> _SalesOrderLineLotFK;
		
		private string _PurchaseOrderNumber;
		
		private string _SalesOrderNumber;
		
		private System.Nullable<decimal> _Quantity;
		
		/// <summary>
		/// Holds the database rowversion, which serves as the concurrency token for this row.
		/// </summary>
		private System.Data.Linq.Binary _LastAccess;
		
		/// <summary>
		/// These EntityRef fields hold the related rows; their HasLoadedOrAssignedValue flag is
		/// what locks the matching key setters.
		/// </summary>
		private EntityRef<SalesOrder> _SalesOrder;
		
		private EntityRef<SalesOrderLine> _SalesOrderLine;
		
		private EntityRef<SalesOrderLineLot> _SalesOrderLineLot;
		
		private EntityRef<WorkOrder> _WorkOrder;
		
    #region Extensibility Method Definitions
    /// <summary>
    /// Partial hooks: the Changing ones receive the new value before it is stored, the Changed ones
    /// run after PropertyChanged; an unimplemented hook is a no-op.
    /// </summary>
    partial void OnCreated();
    partial void OnWorkOrderJobPKChanging(int value);
    partial void OnWorkOrderJobPKChanged();
    partial void OnWorkOrderFKChanging(System.Nullable<int> value);
    partial void OnWorkOrderFKChanged();
    partial void OnSalesOrderFKChanging(System.Nullable<int> value);
    partial void OnSalesOrderFKChanged();
    partial void OnSalesOrderLineFKChanging(System.Nullable<int> value);
    partial void OnSalesOrderLineFKChanged();
    partial void OnSalesOrderLineLotFKChanging(System.Nullable<int> value);
    partial void OnSalesOrderLineLotFKChanged();
    partial void OnPurchaseOrderNumberChanging(string value);
    partial void OnPurchaseOrderNumberChanged();
    partial void OnSalesOrderNumberChanging(string value);
    partial void OnSalesOrderNumberChanged();
    partial void OnQuantityChanging(System.Nullable<decimal> value);
    partial void OnQuantityChanged();
    partial void OnLastAccessChanging(System.Data.Linq.Binary value);
    partial void OnLastAccessChanged();
    #endregion
		
		/// <summary>
		/// A default EntityRef has no loaded or assigned value, so all four key setters stay usable
		/// until a reference is set; OnCreated runs after the references are reset.
		/// </summary>
		public WorkOrderJob()
		{
			this._SalesOrder = default(EntityRef<SalesOrder>);
			this._SalesOrderLine = default(EntityRef<SalesOrderLine>);
			this._SalesOrderLineLot = default(EntityRef<SalesOrderLineLot>);
			this._WorkOrder = default(EntityRef<WorkOrder>);
			OnCreated();
		}

		/// <summary>
		/// The database generates this identity value and AutoSync.OnInsert copies it back after
		/// insert, so a new object reads 0 until saved; concurrency rests on LastAccess, hence
		/// UpdateCheck.Never on every column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WorkOrderJobPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int WorkOrderJobPK
		{
			get
			{
				return this._WorkOrderJobPK;
			}
			set
			{
				// Skipping equal values keeps change tracking from marking the row dirty when
				// nothing changed.
				if ((this._WorkOrderJobPK != value))
				{
					this.OnWorkOrderJobPKChanging(value);
					this.SendPropertyChanging();
					this._WorkOrderJobPK = value;
					this.SendPropertyChanged("WorkOrderJobPK");
					this.OnWorkOrderJobPKChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WorkOrderFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> WorkOrderFK
		{
			get
			{
				return this._WorkOrderFK;
			}
			set
			{
				if ((this._WorkOrderFK != value))
				{
					// A key that disagreed with a loaded reference would leave the object
					// inconsistent, so this throws. For example, after WorkOrder is set to a row
					// whose WorkOrderPK is 7, setting WorkOrderFK to 8 throws, while setting it to
					// 7 passes the equality guard as a no-op.
					if (this._WorkOrder.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnWorkOrderFKChanging(value);
					this.SendPropertyChanging();
					this._WorkOrderFK = value;
					this.SendPropertyChanged("WorkOrderFK");
					this.OnWorkOrderFKChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SalesOrderFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> SalesOrderFK
		{
			get
			{
				return this._SalesOrderFK;
			}
			set
			{
				if ((this._SalesOrderFK != value))
				{
					// Same rule as WorkOrderFK: once SalesOrder is loaded or assigned, change the
					// key through that property instead.
					if (this._SalesOrder.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnSalesOrderFKChanging(value);
					this.SendPropertyChanging();
					this._SalesOrderFK = value;
					this.SendPropertyChanged("SalesOrderFK");
					this.OnSalesOrderFKChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SalesOrderLineFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> SalesOrderLineFK
		{
			get
			{
				return this._SalesOrderLineFK;
			}
			set
			{
				if ((this._SalesOrderLineFK != value))
				{
					// Same rule, tied to the SalesOrderLine reference.
					if (this._SalesOrderLine.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnSalesOrderLineFKChanging(value);
					this.SendPropertyChanging();
					this._SalesOrderLineFK = value;
					this.SendPropertyChanged("SalesOrderLineFK");
					this.OnSalesOrderLineFKChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SalesOrderLineLotFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> SalesOrderLineLotFK
		{
			get
			{
				return this._SalesOrderLineLotFK;
			}
			set
			{
				if ((this._SalesOrderLineLotFK != value))
				{
					// Same rule, tied to the SalesOrderLineLot reference.
					if (this._SalesOrderLineLot.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnSalesOrderLineLotFKChanging(value);
					this.SendPropertyChanging();
					this._SalesOrderLineLotFK = value;
					this.SendPropertyChanged("SalesOrderLineLotFK");
					this.OnSalesOrderLineLotFKChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PurchaseOrderNumber", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
		public string PurchaseOrderNumber
		{
			get
			{
				return this._PurchaseOrderNumber;
			}
			set
			{
				// String inequality compares by content; null and an empty string count as
				// different, so switching between them raises both events.
				if ((this._PurchaseOrderNumber != value))
				{
					this.OnPurchaseOrderNumberChanging(value);
					this.SendPropertyChanging();
					this._PurchaseOrderNumber = value;
					this.SendPropertyChanged("PurchaseOrderNumber");
					this.OnPurchaseOrderNumberChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SalesOrderNumber", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
		public string SalesOrderNumber
		{
			get
			{
				return this._SalesOrderNumber;
			}
			set
			{
				if ((this._SalesOrderNumber != value))
				{
					this.OnSalesOrderNumberChanging(value);
					this.SendPropertyChanging();
					this._SalesOrderNumber = value;
					this.SendPropertyChanged("SalesOrderNumber");
					this.OnSalesOrderNumberChanged();
				}
			}
		}
		
		/// <summary>
		/// The column keeps five decimal places; the nullable comparison below treats null and 0 as
		/// different values.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Quantity", DbType="Decimal(18,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> Quantity
		{
			get
			{
				return this._Quantity;
			}
			set
			{
				if ((this._Quantity != value))
				{
					this.OnQuantityChanging(value);
					this.SendPropertyChanging();
					this._Quantity = value;
					this.SendPropertyChanged("Quantity");
					this.OnQuantityChanged();
				}
			}
		}
		
		/// <summary>
		/// The database sets this value on every insert and update; AutoSync.Always reads it back
		/// after each save, and IsVersion makes it the value checked for conflicting updates.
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="SalesOrder_WorkOrderJob", Storage="_SalesOrder", ThisKey="SalesOrderFK", OtherKey="SalesOrderPK", IsForeignKey=true)]
		public SalesOrder SalesOrder
		{
			get
			{
				return this._SalesOrder.Entity;
			}
			set
			{
				SalesOrder previousValue = this._SalesOrder.Entity;
				// The second test lets the first assignment through even when the value equals the
				// current one (including null), which marks the reference as assigned and locks
				// SalesOrderFK.
				if (((previousValue != value) 
							|| (this._SalesOrder.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					// The old parent is detached before the new one is attached. Nulling the
					// reference first means a re-entrant set to null during Remove finds nothing
					// to change.
					if ((previousValue != null))
					{
						this._SalesOrder.Entity = null;
						previousValue.WorkOrderJobs.Remove(this);
					}
					this._SalesOrder.Entity = value;
					if ((value != null))
					{
						value.WorkOrderJobs.Add(this);
						// The key field is written directly because the SalesOrderFK setter would
						// now throw. It copies the parent's key as it is at this moment; for
						// example, a parent with SalesOrderPK 42 sets the key to 42.
						this._SalesOrderFK = value.SalesOrderPK;
					}
					else
					{
						// Assigning null clears both the reference and the key.
						this._SalesOrderFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("SalesOrder");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="SalesOrderLine_WorkOrderJob", Storage="_SalesOrderLine", ThisKey="SalesOrderLineFK", OtherKey="SalesOrderLinePK", IsForeignKey=true)]
		public SalesOrderLine SalesOrderLine
		{
			get
			{
				return this._SalesOrderLine.Entity;
			}
			set
			{
				SalesOrderLine previousValue = this._SalesOrderLine.Entity;
				// Same pattern as SalesOrder: detach from the old line, attach to the new one and
				// copy its SalesOrderLinePK into the key field.
				if (((previousValue != value) 
							|| (this._SalesOrderLine.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._SalesOrderLine.Entity = null;
						previousValue.WorkOrderJobs.Remove(this);
					}
					this._SalesOrderLine.Entity = value;
					if ((value != null))
					{
						value.WorkOrderJobs.Add(this);
						this._SalesOrderLineFK = value.SalesOrderLinePK;
					}
					else
					{
						this._SalesOrderLineFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("SalesOrderLine");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="SalesOrderLineLot_WorkOrderJob", Storage="_SalesOrderLineLot", ThisKey="SalesOrderLineLotFK", OtherKey="SalesOrderLineLotPK", IsForeignKey=true)]
		public SalesOrderLineLot SalesOrderLineLot
		{
			get
			{
				return this._SalesOrderLineLot.Entity;
			}
			set
			{
				SalesOrderLineLot previousValue = this._SalesOrderLineLot.Entity;
				// Same pattern again, with the lot's SalesOrderLineLotPK as the key.
				if (((previousValue != value) 
							|| (this._SalesOrderLineLot.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._SalesOrderLineLot.Entity = null;
						previousValue.WorkOrderJobs.Remove(this);
					}
					this._SalesOrderLineLot.Entity = value;
					if ((value != null))
					{
						value.WorkOrderJobs.Add(this);
						this._SalesOrderLineLotFK = value.SalesOrderLineLotPK;
					}
					else
					{
						this._SalesOrderLineLotFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("SalesOrderLineLot");
				}
			}
		}
		
		/// <summary>
		/// The mapping records that deleting a work order cascades to its jobs; the setter
		/// otherwise follows the same detach, attach and key copy steps.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="WorkOrder_WorkOrderJob", Storage="_WorkOrder", ThisKey="WorkOrderFK", OtherKey="WorkOrderPK", IsForeignKey=true, DeleteRule="CASCADE")]
		public WorkOrder WorkOrder
		{
			get
			{
				return this._WorkOrder.Entity;
			}
			set
			{
				WorkOrder previousValue = this._WorkOrder.Entity;
				if (((previousValue != value) 
							|| (this._WorkOrder.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._WorkOrder.Entity = null;
						previousValue.WorkOrderJobs.Remove(this);
					}
					this._WorkOrder.Entity = value;
					if ((value != null))
					{
						value.WorkOrderJobs.Add(this);
						this._WorkOrderFK = value.WorkOrderPK;
					}
					else
					{
						this._WorkOrderFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("WorkOrder");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Virtual so a subclass can change how notifications go out; the shared empty-name args
		/// are always sent.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Unlike SendPropertyChanging, this allocates new args per call so the property name
		/// reaches listeners.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Id forwards to WorkOrderJobPK, so setting Id runs the full key setter with its hooks and
		/// notifications.
		/// </summary>
		public override int Id
		{
			get
			{
				return this.WorkOrderJobPK;
			}
			set
			{
				this.WorkOrderJobPK = value;
			}
		}
	}
}
#pragma warning restore 1591
