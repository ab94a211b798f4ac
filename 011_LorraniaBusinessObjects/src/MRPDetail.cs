/*
 * Maps one row of the dbo.MRPDetail table to an object that LINQ to SQL can load, track and save.
 * Each column lives in a private field behind a property whose setter compares the new value with
 * the old one. On a real change it raises PropertyChanging, stores the value and then raises
 * PropertyChanged; this is how the data context learns about edits. Each nullable foreign-key
 * integer shares state with an EntityRef association. The association setter writes the key field
 * itself, and the key setter refuses to run once that association has been loaded or assigned.
 * Association setters also move this record between parents' collections, so both sides of each
 * relationship stay consistent in memory.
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

	/// <summary>
	/// The table attribute binds the class to dbo.MRPDetail. Every ColumnAttribute below reads and
	/// writes its column through the field named in Storage, so renaming a field without updating
	/// Storage breaks the mapping. The class derives from BusinessEntityBase and meets its contract
	/// through the Id override below.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.MRPDetail")]
	public class MRPDetail : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// A single shared argument object is reused for every PropertyChanging event, so raising
		/// it allocates nothing. Because its property name is empty, a listener learns only that
		/// something on this record is about to change, not which property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Backs the identity primary key. It stays 0 on a new record until the row is inserted;
		/// after that, LINQ to SQL copies the database-generated value back into it.
		/// </summary>
		private int _MRPDetailsPK;
		
		/// <summary>
		/// Each nullable key below is paired with an EntityRef field further down. The key may be
		/// written through its property only while the paired reference has been neither loaded nor
		/// assigned. Null means the row has no link of that kind.
		/// </summary>
		private System.Nullable<int> _MRPFK;
		
		private System.Nullable<int> _ItemFK;
		
		/// <summary>
		/// ParentRouterFK is paired with the _Router reference, and RouterFK with _Router1. Both
		/// point at rows of the Router table, but through two separate associations.
		/// </summary>
		private System.Nullable<int> _ParentRouterFK;
		
		private System.Nullable<int> _RouterFK;
		
		private System.Nullable<int> _SalesOrderFK;
		
		private System.Nullable<int> _SalesOrderLineFK;
		
		private System.Nullable<int> _SalesOrderLineLotFK;
		
		private System.Nullable<int> _WorkOrderFK;
		
		private System.Nullable<int> _WorkOrderReleaseFK;
		
		private System.Nullable<int> _ExpectedReleaseDays;
		
		private System.Nullable<int> _LineReferenceNumber;
		
		private System.Nullable<int> _NetRequirements;
		
		/// <summary>
		/// Plain integer column. No code in this class reads it or derives anything from it.
		/// </summary>
		private System.Nullable<int> _PlaceHolder;
		
		private System.Nullable<bool> _ForecastLine;
		
		private System.Nullable<System.DateTime> _CompletionDate;
		
		private System.Nullable<System.DateTime> _DueDate;
		
		private System.Nullable<System.DateTime> _WorkOrderDueDate;
		
		private System.Nullable<System.DateTime> _ExpectedReleaseDate;
		
		private System.Nullable<System.DateTime> _LastDate;
		
		private System.Nullable<System.DateTime> _PartDueDate;
		
		private System.Nullable<System.DateTime> _PartStartDate;
		
		private System.Nullable<System.DateTime> _RequiredDate;
		
		private System.Nullable<System.DateTime> _StartDate;
		
		private string _CustomerName;
		
		private string _Description;
		
		private string _JobNumber;
		
		private string _ItemNumber;
		
		private string _ParentRouterPartNumber;
		
		private string _ParentRouterRevision;
		
		private string _ParentRouterDescription;
		
		private string _PartNumber;
		
		private string _AssemblyPartNumber;
		
		private string _Revision;
		
		private string _WorkOrderNumber;
		
		private System.Nullable<decimal> _NetOnHand;
		
		private System.Nullable<decimal> _QuantityCompleted;
		
		private System.Nullable<decimal> _QuantityDemand;
		
		private System.Nullable<decimal> _QuantityDue;
		
		private System.Nullable<decimal> _QuantityFab;
		
		private System.Nullable<decimal> _QuantityFrequency;
		
		private System.Nullable<decimal> _QuantityNeeded;
		
		private System.Nullable<decimal> _QuantityOnHand;
		
		private System.Nullable<decimal> _QuantityOrdered;
		
		private System.Nullable<decimal> _QuantityPull;
		
		private System.Nullable<decimal> _QuantityReserved;
		
		private System.Nullable<decimal> _QuantityShipped;
		
		private System.Nullable<decimal> _QuantityScrapped;
		
		private System.Nullable<decimal> _QuantityWorkInProcess;
		
		private System.Nullable<decimal> _RunningInventoryOnHand;
		
		private System.Nullable<decimal> _SubQuantityOnHand;
		
		private System.Nullable<decimal> _StockLength;
		
		private System.Nullable<decimal> _StockWidth;
		
		/// <summary>
		/// Holds the SQL Server rowversion that the database replaces on every write to the row;
		/// LINQ to SQL uses it as the concurrency token for this record.
		/// </summary>
		private System.Data.Linq.Binary _LastAccess;
		
		/// <summary>
		/// Each EntityRef holds the related object for one foreign key, loaded on first access or
		/// set through its association property. Its HasLoadedOrAssignedValue flag is what locks
		/// the matching key property against direct writes.
		/// </summary>
		private EntityRef<Item> _Item;
		
		private EntityRef<MRP> _MRP;
		
		private EntityRef<Router> _Router;
		
		/// <summary>
		/// Second reference to the Router table, tied to RouterFK rather than ParentRouterFK.
		/// </summary>
		private EntityRef<Router> _Router1;
		
		private EntityRef<SalesOrder> _SalesOrder;
		
		private EntityRef<SalesOrderLine> _SalesOrderLine;
		
		private EntityRef<SalesOrderLineLot> _SalesOrderLineLot;
		
		private EntityRef<WorkOrder> _WorkOrder;
		
		private EntityRef<WorkOrderRelease> _WorkOrderRelease;

		/// <summary>
		/// Each reference starts at its default: nothing loaded and nothing assigned. Every key
		/// property can therefore still be set directly on a new record until its association
		/// property is read or assigned.
		/// </summary>
		public MRPDetail()
		{
			this._Item = default(EntityRef<Item>);
			this._MRP = default(EntityRef<MRP>);
			this._Router = default(EntityRef<Router>);
			this._Router1 = default(EntityRef<Router>);
			this._SalesOrder = default(EntityRef<SalesOrder>);
			this._SalesOrderLine = default(EntityRef<SalesOrderLine>);
			this._SalesOrderLineLot = default(EntityRef<SalesOrderLineLot>);
			this._WorkOrder = default(EntityRef<WorkOrder>);
			this._WorkOrderRelease = default(EntityRef<WorkOrderRelease>);
		}
        /// <summary>
        /// Exposes the primary key through the base type's Id. Reading or writing Id is exactly
        /// reading or writing MRPDetailsPK, including its change events and its overwrite on
        /// insert.
        /// </summary>
        public override int Id
        {
					get { return MRPDetailsPK; }
					set { MRPDetailsPK=value; }
        }
        
        
        /// <summary>
        /// Alias for the Router association, which is keyed by ParentRouterFK. Assigning here runs
        /// the Router setter, so it fills ParentRouterFK and adds this record to the new router's
        /// MRPDetails collection, not to MRPDetails1.
        /// </summary>
        public Router ParentRouter
        {
					get { return this.Router; }
					set { this.Router = value; }
        }
        
		/// <summary>
		/// Because the column is IsDbGenerated, a value assigned here is not sent on insert.
		/// AutoSync.OnInsert then copies the identity that the database chose back into this
		/// property after SubmitChanges inserts the row.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MRPDetailsPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int MRPDetailsPK
		{
			get
			{
				return this._MRPDetailsPK;
			}
			set
			{
				// Assigning the value already held raises no events, so the data context records
				// no change for it.
				if ((this._MRPDetailsPK != value))
				{
					this.SendPropertyChanging();
					this._MRPDetailsPK = value;
					this.SendPropertyChanged("MRPDetailsPK");
				}
			}
		}
		
		/// <summary>
		/// UpdateCheck.Never here and on every other column keeps these values out of the
		/// concurrency check, which rests on the LastAccess version column alone.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MRPFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> MRPFK
		{
			get
			{
				return this._MRPFK;
			}
			set
			{
				// The comparison uses lifted Nullable equality: null against null is no change,
				// while null against 5, or 5 against 6, is a change.
				if ((this._MRPFK != value))
				{
					// Once the MRP reference has been loaded or assigned, changing the key
					// directly would leave it disagreeing with the object held, so the exception
					// is thrown and nothing is changed. For example, after MRP = someMrp, setting
					// MRPFK = 9 throws; on a fresh record whose MRP property was never touched, it
					// succeeds.
					if (this._MRP.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._MRPFK = value;
					this.SendPropertyChanged("MRPFK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ItemFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> ItemFK
		{
			get
			{
				return this._ItemFK;
			}
			set
			{
				if ((this._ItemFK != value))
				{
					// Locked by the Item reference. After Item has been read or assigned, change
					// the item through the Item property instead, which keeps ItemFK in step.
					if (this._Item.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ItemFK = value;
					this.SendPropertyChanged("ItemFK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ParentRouterFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> ParentRouterFK
		{
			get
			{
				return this._ParentRouterFK;
			}
			set
			{
				if ((this._ParentRouterFK != value))
				{
					// ParentRouterFK is guarded by the Router reference, matching the association
					// that keys Router on this column. Reading Router or ParentRouter is enough to
					// lock it.
					if (this._Router.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ParentRouterFK = value;
					this.SendPropertyChanged("ParentRouterFK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RouterFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> RouterFK
		{
			get
			{
				return this._RouterFK;
			}
			set
			{
				if ((this._RouterFK != value))
				{
					// RouterFK is guarded by Router1, the second association to the Router table,
					// and not by Router. Touching Router or ParentRouter does not lock this key.
					if (this._Router1.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._RouterFK = value;
					this.SendPropertyChanged("RouterFK");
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
					// Locked by the SalesOrder reference, so the order key and the order object
					// held cannot drift apart.
					if (this._SalesOrder.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._SalesOrderFK = value;
					this.SendPropertyChanged("SalesOrderFK");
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
					// Locked by the SalesOrderLine reference; once that is loaded or assigned,
					// change the line through the SalesOrderLine property.
					if (this._SalesOrderLine.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._SalesOrderLineFK = value;
					this.SendPropertyChanged("SalesOrderLineFK");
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
					// Locked by the SalesOrderLineLot reference in the same way as the other keys.
					if (this._SalesOrderLineLot.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._SalesOrderLineLotFK = value;
					this.SendPropertyChanged("SalesOrderLineLotFK");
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
					// Locked by the WorkOrder reference. WorkOrderNumber and WorkOrderDueDate are
					// separate columns that this lock does not cover.
					if (this._WorkOrder.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._WorkOrderFK = value;
					this.SendPropertyChanged("WorkOrderFK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WorkOrderReleaseFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> WorkOrderReleaseFK
		{
			get
			{
				return this._WorkOrderReleaseFK;
			}
			set
			{
				if ((this._WorkOrderReleaseFK != value))
				{
					// Locked by the WorkOrderRelease reference; assign WorkOrderRelease instead
					// once it has been read or set.
					if (this._WorkOrderRelease.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._WorkOrderReleaseFK = value;
					this.SendPropertyChanged("WorkOrderReleaseFK");
				}
			}
		}
		
		/// <summary>
		/// The columns from here to LastAccess have no association behind them. Their setters only
		/// compare, notify and store, so they can be changed at any time without an exception.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ExpectedReleaseDays", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> ExpectedReleaseDays
		{
			get
			{
				return this._ExpectedReleaseDays;
			}
			set
			{
				if ((this._ExpectedReleaseDays != value))
				{
					this.SendPropertyChanging();
					this._ExpectedReleaseDays = value;
					this.SendPropertyChanged("ExpectedReleaseDays");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LineReferenceNumber", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> LineReferenceNumber
		{
			get
			{
				return this._LineReferenceNumber;
			}
			set
			{
				if ((this._LineReferenceNumber != value))
				{
					this.SendPropertyChanging();
					this._LineReferenceNumber = value;
					this.SendPropertyChanged("LineReferenceNumber");
				}
			}
		}
		
		/// <summary>
		/// Stored as a whole-number Int column, unlike the Decimal quantity columns below, so it
		/// holds no fractional amount.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NetRequirements", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> NetRequirements
		{
			get
			{
				return this._NetRequirements;
			}
			set
			{
				if ((this._NetRequirements != value))
				{
					this.SendPropertyChanging();
					this._NetRequirements = value;
					this.SendPropertyChanged("NetRequirements");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PlaceHolder", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> PlaceHolder
		{
			get
			{
				return this._PlaceHolder;
			}
			set
			{
				if ((this._PlaceHolder != value))
				{
					this.SendPropertyChanging();
					this._PlaceHolder = value;
					this.SendPropertyChanged("PlaceHolder");
				}
			}
		}
		
		/// <summary>
		/// A Bit column mapped to a nullable bool, so it has three states: true, false, and null
		/// when no value was stored.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ForecastLine", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> ForecastLine
		{
			get
			{
				return this._ForecastLine;
			}
			set
			{
				if ((this._ForecastLine != value))
				{
					this.SendPropertyChanging();
					this._ForecastLine = value;
					this.SendPropertyChanged("ForecastLine");
				}
			}
		}
		
		/// <summary>
		/// Nullable DateTime values compare by ticks, so assigning the same instant again raises no
		/// events. The column is SQL Server datetime, which keeps less precision than DateTime, so
		/// a value read back after saving can differ in its milliseconds from what was assigned.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CompletionDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> CompletionDate
		{
			get
			{
				return this._CompletionDate;
			}
			set
			{
				if ((this._CompletionDate != value))
				{
					this.SendPropertyChanging();
					this._CompletionDate = value;
					this.SendPropertyChanged("CompletionDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DueDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> DueDate
		{
			get
			{
				return this._DueDate;
			}
			set
			{
				if ((this._DueDate != value))
				{
					this.SendPropertyChanging();
					this._DueDate = value;
					this.SendPropertyChanged("DueDate");
				}
			}
		}
		
		/// <summary>
		/// Held on this row independently of the WorkOrder association; assigning WorkOrder does
		/// not update it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WorkOrderDueDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> WorkOrderDueDate
		{
			get
			{
				return this._WorkOrderDueDate;
			}
			set
			{
				if ((this._WorkOrderDueDate != value))
				{
					this.SendPropertyChanging();
					this._WorkOrderDueDate = value;
					this.SendPropertyChanged("WorkOrderDueDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ExpectedReleaseDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> ExpectedReleaseDate
		{
			get
			{
				return this._ExpectedReleaseDate;
			}
			set
			{
				if ((this._ExpectedReleaseDate != value))
				{
					this.SendPropertyChanging();
					this._ExpectedReleaseDate = value;
					this.SendPropertyChanged("ExpectedReleaseDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> LastDate
		{
			get
			{
				return this._LastDate;
			}
			set
			{
				if ((this._LastDate != value))
				{
					this.SendPropertyChanging();
					this._LastDate = value;
					this.SendPropertyChanged("LastDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PartDueDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> PartDueDate
		{
			get
			{
				return this._PartDueDate;
			}
			set
			{
				if ((this._PartDueDate != value))
				{
					this.SendPropertyChanging();
					this._PartDueDate = value;
					this.SendPropertyChanged("PartDueDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PartStartDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> PartStartDate
		{
			get
			{
				return this._PartStartDate;
			}
			set
			{
				if ((this._PartStartDate != value))
				{
					this.SendPropertyChanging();
					this._PartStartDate = value;
					this.SendPropertyChanged("PartStartDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RequiredDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> RequiredDate
		{
			get
			{
				return this._RequiredDate;
			}
			set
			{
				if ((this._RequiredDate != value))
				{
					this.SendPropertyChanging();
					this._RequiredDate = value;
					this.SendPropertyChanged("RequiredDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StartDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> StartDate
		{
			get
			{
				return this._StartDate;
			}
			set
			{
				if ((this._StartDate != value))
				{
					this.SendPropertyChanging();
					this._StartDate = value;
					this.SendPropertyChanged("StartDate");
				}
			}
		}
		
		/// <summary>
		/// String inequality compares content, so assigning equal text held in a different string
		/// instance raises no events. The NVarChar length is not checked by this setter; the
		/// database applies it when the row is saved.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CustomerName", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
		public string CustomerName
		{
			get
			{
				return this._CustomerName;
			}
			set
			{
				if ((this._CustomerName != value))
				{
					this.SendPropertyChanging();
					this._CustomerName = value;
					this.SendPropertyChanged("CustomerName");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Description", DbType="NVarChar(150)", UpdateCheck=UpdateCheck.Never)]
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
					this.SendPropertyChanging();
					this._Description = value;
					this.SendPropertyChanged("Description");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_JobNumber", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
		public string JobNumber
		{
			get
			{
				return this._JobNumber;
			}
			set
			{
				if ((this._JobNumber != value))
				{
					this.SendPropertyChanging();
					this._JobNumber = value;
					this.SendPropertyChanged("JobNumber");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ItemNumber", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
		public string ItemNumber
		{
			get
			{
				return this._ItemNumber;
			}
			set
			{
				if ((this._ItemNumber != value))
				{
					this.SendPropertyChanging();
					this._ItemNumber = value;
					this.SendPropertyChanged("ItemNumber");
				}
			}
		}
		
		/// <summary>
		/// The parent router's part number, revision and description are plain text columns on this
		/// row. They are not read from the Router association and are not updated when Router or
		/// ParentRouter is reassigned.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ParentRouterPartNumber", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
		public string ParentRouterPartNumber
		{
			get
			{
				return this._ParentRouterPartNumber;
			}
			set
			{
				if ((this._ParentRouterPartNumber != value))
				{
					this.SendPropertyChanging();
					this._ParentRouterPartNumber = value;
					this.SendPropertyChanged("ParentRouterPartNumber");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ParentRouterRevision", DbType="NVarChar(20)", UpdateCheck=UpdateCheck.Never)]
		public string ParentRouterRevision
		{
			get
			{
				return this._ParentRouterRevision;
			}
			set
			{
				if ((this._ParentRouterRevision != value))
				{
					this.SendPropertyChanging();
					this._ParentRouterRevision = value;
					this.SendPropertyChanged("ParentRouterRevision");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ParentRouterDescription", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
		public string ParentRouterDescription
		{
			get
			{
				return this._ParentRouterDescription;
			}
			set
			{
				if ((this._ParentRouterDescription != value))
				{
					this.SendPropertyChanging();
					this._ParentRouterDescription = value;
					this.SendPropertyChanged("ParentRouterDescription");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PartNumber", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
		public string PartNumber
		{
			get
			{
				return this._PartNumber;
			}
			set
			{
				if ((this._PartNumber != value))
				{
					this.SendPropertyChanging();
					this._PartNumber = value;
					this.SendPropertyChanged("PartNumber");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AssemblyPartNumber", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
		public string AssemblyPartNumber
		{
			get
			{
				return this._AssemblyPartNumber;
			}
			set
			{
				if ((this._AssemblyPartNumber != value))
				{
					this.SendPropertyChanging();
					this._AssemblyPartNumber = value;
					this.SendPropertyChanged("AssemblyPartNumber");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Revision", DbType="NVarChar(20)", UpdateCheck=UpdateCheck.Never)]
		public string Revision
		{
			get
			{
				return this._Revision;
			}
			set
			{
				if ((this._Revision != value))
				{
					this.SendPropertyChanging();
					this._Revision = value;
					this.SendPropertyChanged("Revision");
				}
			}
		}
		
		/// <summary>
		/// Stored text on this row. It is not taken from the WorkOrder association and does not
		/// follow it when WorkOrder is reassigned.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WorkOrderNumber", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
		public string WorkOrderNumber
		{
			get
			{
				return this._WorkOrderNumber;
			}
			set
			{
				if ((this._WorkOrderNumber != value))
				{
					this.SendPropertyChanging();
					this._WorkOrderNumber = value;
					this.SendPropertyChanged("WorkOrderNumber");
				}
			}
		}
		
		/// <summary>
		/// Decimal(15,3) allows 12 digits before the point and 3 after it. A value such as
		/// 1234.5678 therefore cannot be kept exactly once the row is saved, while this object
		/// still holds the full value until it is read again.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NetOnHand", DbType="Decimal(15,3)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> NetOnHand
		{
			get
			{
				return this._NetOnHand;
			}
			set
			{
				if ((this._NetOnHand != value))
				{
					this.SendPropertyChanging();
					this._NetOnHand = value;
					this.SendPropertyChanged("NetOnHand");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuantityCompleted", DbType="Decimal(15,3)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> QuantityCompleted
		{
			get
			{
				return this._QuantityCompleted;
			}
			set
			{
				if ((this._QuantityCompleted != value))
				{
					this.SendPropertyChanging();
					this._QuantityCompleted = value;
					this.SendPropertyChanged("QuantityCompleted");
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
					this.SendPropertyChanging();
					this._QuantityDemand = value;
					this.SendPropertyChanged("QuantityDemand");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuantityDue", DbType="Decimal(15,3)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> QuantityDue
		{
			get
			{
				return this._QuantityDue;
			}
			set
			{
				if ((this._QuantityDue != value))
				{
					this.SendPropertyChanging();
					this._QuantityDue = value;
					this.SendPropertyChanged("QuantityDue");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuantityFab", DbType="Decimal(15,3)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> QuantityFab
		{
			get
			{
				return this._QuantityFab;
			}
			set
			{
				if ((this._QuantityFab != value))
				{
					this.SendPropertyChanging();
					this._QuantityFab = value;
					this.SendPropertyChanged("QuantityFab");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuantityFrequency", DbType="Decimal(15,3)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> QuantityFrequency
		{
			get
			{
				return this._QuantityFrequency;
			}
			set
			{
				if ((this._QuantityFrequency != value))
				{
					this.SendPropertyChanging();
					this._QuantityFrequency = value;
					this.SendPropertyChanged("QuantityFrequency");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuantityNeeded", DbType="Decimal(15,3)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> QuantityNeeded
		{
			get
			{
				return this._QuantityNeeded;
			}
			set
			{
				if ((this._QuantityNeeded != value))
				{
					this.SendPropertyChanging();
					this._QuantityNeeded = value;
					this.SendPropertyChanged("QuantityNeeded");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuantityOnHand", DbType="Decimal(15,3)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> QuantityOnHand
		{
			get
			{
				return this._QuantityOnHand;
			}
			set
			{
				if ((this._QuantityOnHand != value))
				{
					this.SendPropertyChanging();
					this._QuantityOnHand = value;
					this.SendPropertyChanged("QuantityOnHand");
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
					this.SendPropertyChanging();
					this._QuantityOrdered = value;
					this.SendPropertyChanged("QuantityOrdered");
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
					this.SendPropertyChanging();
					this._QuantityPull = value;
					this.SendPropertyChanged("QuantityPull");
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
					this.SendPropertyChanging();
					this._QuantityReserved = value;
					this.SendPropertyChanged("QuantityReserved");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuantityShipped", DbType="Decimal(15,3)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> QuantityShipped
		{
			get
			{
				return this._QuantityShipped;
			}
			set
			{
				if ((this._QuantityShipped != value))
				{
					this.SendPropertyChanging();
					this._QuantityShipped = value;
					this.SendPropertyChanged("QuantityShipped");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuantityScrapped", DbType="Decimal(15,3)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> QuantityScrapped
		{
			get
			{
				return this._QuantityScrapped;
			}
			set
			{
				if ((this._QuantityScrapped != value))
				{
					this.SendPropertyChanging();
					this._QuantityScrapped = value;
					this.SendPropertyChanged("QuantityScrapped");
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
					this.SendPropertyChanging();
					this._QuantityWorkInProcess = value;
					this.SendPropertyChanged("QuantityWorkInProcess");
				}
			}
		}
		
		/// <summary>
		/// Stored like the other quantity columns. No code in this class computes it from
		/// QuantityOnHand or from any other field.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RunningInventoryOnHand", DbType="Decimal(15,3)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> RunningInventoryOnHand
		{
			get
			{
				return this._RunningInventoryOnHand;
			}
			set
			{
				if ((this._RunningInventoryOnHand != value))
				{
					this.SendPropertyChanging();
					this._RunningInventoryOnHand = value;
					this.SendPropertyChanged("RunningInventoryOnHand");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SubQuantityOnHand", DbType="Decimal(15,3)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> SubQuantityOnHand
		{
			get
			{
				return this._SubQuantityOnHand;
			}
			set
			{
				if ((this._SubQuantityOnHand != value))
				{
					this.SendPropertyChanging();
					this._SubQuantityOnHand = value;
					this.SendPropertyChanged("SubQuantityOnHand");
				}
			}
		}
		
		/// <summary>
		/// The stock dimensions use Decimal(15,5): 10 integer digits and 5 decimal places, finer
		/// than the three places kept by the quantity columns.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StockLength", DbType="Decimal(15,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> StockLength
		{
			get
			{
				return this._StockLength;
			}
			set
			{
				if ((this._StockLength != value))
				{
					this.SendPropertyChanging();
					this._StockLength = value;
					this.SendPropertyChanged("StockLength");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StockWidth", DbType="Decimal(15,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> StockWidth
		{
			get
			{
				return this._StockWidth;
			}
			set
			{
				if ((this._StockWidth != value))
				{
					this.SendPropertyChanging();
					this._StockWidth = value;
					this.SendPropertyChanged("StockWidth");
				}
			}
		}
		
		/// <summary>
		/// Marked IsVersion and IsDbGenerated, so the database supplies this value, and
		/// AutoSync.Always refreshes it after every insert and update. On an update or delete, LINQ
		/// to SQL compares the held value with the row's current one and reports a change conflict
		/// if another writer changed the row after it was read.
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
		
		/// <summary>
		/// Links ItemFK to the item's ItemPK. IsForeignKey marks this record as the child side, so
		/// the setter keeps the item's MRPDetails collection in step as well as the key.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Item_MRPDetail", Storage="_Item", ThisKey="ItemFK", OtherKey="ItemPK", IsForeignKey=true)]
		public Item Item
		{
			get
			{
				return this._Item.Entity;
			}
			set
			{
				// Reading Entity can trigger a deferred load, so previousValue is the actual
				// current item even if it was never read before.
				Item previousValue = this._Item.Entity;
				// The second test lets a first assignment through even when it matches what Entity
				// reports. For example, on a fresh record with ItemFK set to 7, assigning null
				// marks the reference as assigned and resets ItemFK to null.
				if (((previousValue != value) 
							|| (this._Item.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before the record is removed from the old
						// item's collection, so during that removal this record no longer points
						// at the old parent.
						this._Item.Entity = null;
						previousValue.MRPDetails.Remove(this);
					}
					this._Item.Entity = value;
					if ((value != null))
					{
						value.MRPDetails.Add(this);
						// The key field is written directly, bypassing the ItemFK setter, which
						// would throw now that the reference is assigned. Only the Item change
						// event is raised, never one for ItemFK.
						this._ItemFK = value.ItemPK;
					}
					else
					{
						// Assigning null detaches the record and clears the key, so the row is
						// saved with no item.
						this._ItemFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("Item");
				}
			}
		}
		
		/// <summary>
		/// Same pattern as Item, linking MRPFK to the plan's MRPPK. The mapping also records a
		/// CASCADE delete rule for this relationship.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="MRP_MRPDetail", Storage="_MRP", ThisKey="MRPFK", OtherKey="MRPPK", IsForeignKey=true, DeleteRule="CASCADE")]
		public MRP MRP
		{
			get
			{
				return this._MRP.Entity;
			}
			set
			{
				MRP previousValue = this._MRP.Entity;
				if (((previousValue != value) 
							|| (this._MRP.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._MRP.Entity = null;
						previousValue.MRPDetails.Remove(this);
					}
					this._MRP.Entity = value;
					if ((value != null))
					{
						value.MRPDetails.Add(this);
						// Copies the plan's key at the moment of assignment. If the plan is new
						// and its MRPPK is not yet generated, this holds whatever MRPPK holds at
						// that point.
						this._MRPFK = value.MRPPK;
					}
					else
					{
						this._MRPFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("MRP");
				}
			}
		}
		
		/// <summary>
		/// Keyed on ParentRouterFK, not RouterFK, and collected in the router's MRPDetails list.
		/// ParentRouter above is an alias for this property.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Router_MRPDetail", Storage="_Router", ThisKey="ParentRouterFK", OtherKey="RouterPK", IsForeignKey=true)]
		public Router Router
		{
			get
			{
				return this._Router.Entity;
			}
			set
			{
				Router previousValue = this._Router.Entity;
				if (((previousValue != value) 
							|| (this._Router.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Router.Entity = null;
						previousValue.MRPDetails.Remove(this);
					}
					this._Router.Entity = value;
					if ((value != null))
					{
						value.MRPDetails.Add(this);
						// Only ParentRouterFK is written here; RouterFK and the Router1 reference
						// stay as they were.
						this._ParentRouterFK = value.RouterPK;
					}
					else
					{
						this._ParentRouterFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("Router");
				}
			}
		}
		
		/// <summary>
		/// The second association to Router, keyed on RouterFK. The router gathers these records in
		/// MRPDetails1, kept apart from the MRPDetails list used by Router, so one router can hold
		/// the same record in both roles.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Router_MRPDetail1", Storage="_Router1", ThisKey="RouterFK", OtherKey="RouterPK", IsForeignKey=true)]
		public Router Router1
		{
			get
			{
				return this._Router1.Entity;
			}
			set
			{
				Router previousValue = this._Router1.Entity;
				if (((previousValue != value) 
							|| (this._Router1.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Router1.Entity = null;
						// Uses MRPDetails1, matching the Add below. Using MRPDetails here would
						// remove the record from the other role's list.
						previousValue.MRPDetails1.Remove(this);
					}
					this._Router1.Entity = value;
					if ((value != null))
					{
						value.MRPDetails1.Add(this);
						this._RouterFK = value.RouterPK;
					}
					else
					{
						this._RouterFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("Router1");
				}
			}
		}
		
		/// <summary>
		/// Links SalesOrderFK to SalesOrderPK and maintains the order's MRPDetails collection. It
		/// is independent of SalesOrderLine; setting one does not set the other.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="SalesOrder_MRPDetail", Storage="_SalesOrder", ThisKey="SalesOrderFK", OtherKey="SalesOrderPK", IsForeignKey=true)]
		public SalesOrder SalesOrder
		{
			get
			{
				return this._SalesOrder.Entity;
			}
			set
			{
				SalesOrder previousValue = this._SalesOrder.Entity;
				if (((previousValue != value) 
							|| (this._SalesOrder.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._SalesOrder.Entity = null;
						previousValue.MRPDetails.Remove(this);
					}
					this._SalesOrder.Entity = value;
					if ((value != null))
					{
						value.MRPDetails.Add(this);
						this._SalesOrderFK = value.SalesOrderPK;
					}
					else
					{
						this._SalesOrderFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("SalesOrder");
				}
			}
		}
		
		/// <summary>
		/// Links SalesOrderLineFK to SalesOrderLinePK. Nothing here checks that the line belongs to
		/// the order held in SalesOrder.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="SalesOrderLine_MRPDetail", Storage="_SalesOrderLine", ThisKey="SalesOrderLineFK", OtherKey="SalesOrderLinePK", IsForeignKey=true)]
		public SalesOrderLine SalesOrderLine
		{
			get
			{
				return this._SalesOrderLine.Entity;
			}
			set
			{
				SalesOrderLine previousValue = this._SalesOrderLine.Entity;
				if (((previousValue != value) 
							|| (this._SalesOrderLine.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._SalesOrderLine.Entity = null;
						previousValue.MRPDetails.Remove(this);
					}
					this._SalesOrderLine.Entity = value;
					if ((value != null))
					{
						value.MRPDetails.Add(this);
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
		
		/// <summary>
		/// Links SalesOrderLineLotFK to SalesOrderLineLotPK, following the same detach, attach and
		/// copy-key order as the other associations.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="SalesOrderLineLot_MRPDetail", Storage="_SalesOrderLineLot", ThisKey="SalesOrderLineLotFK", OtherKey="SalesOrderLineLotPK", IsForeignKey=true)]
		public SalesOrderLineLot SalesOrderLineLot
		{
			get
			{
				return this._SalesOrderLineLot.Entity;
			}
			set
			{
				SalesOrderLineLot previousValue = this._SalesOrderLineLot.Entity;
				if (((previousValue != value) 
							|| (this._SalesOrderLineLot.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._SalesOrderLineLot.Entity = null;
						previousValue.MRPDetails.Remove(this);
					}
					this._SalesOrderLineLot.Entity = value;
					if ((value != null))
					{
						value.MRPDetails.Add(this);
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
		/// Links WorkOrderFK to WorkOrderPK and maintains the work order's MRPDetails collection.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="WorkOrder_MRPDetail", Storage="_WorkOrder", ThisKey="WorkOrderFK", OtherKey="WorkOrderPK", IsForeignKey=true)]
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
						previousValue.MRPDetails.Remove(this);
					}
					this._WorkOrder.Entity = value;
					if ((value != null))
					{
						value.MRPDetails.Add(this);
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
		
		/// <summary>
		/// Links WorkOrderReleaseFK to WorkOrderReleasePK; it is set independently of WorkOrder.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="WorkOrderRelease_MRPDetail", Storage="_WorkOrderRelease", ThisKey="WorkOrderReleaseFK", OtherKey="WorkOrderReleasePK", IsForeignKey=true)]
		public WorkOrderRelease WorkOrderRelease
		{
			get
			{
				return this._WorkOrderRelease.Entity;
			}
			set
			{
				WorkOrderRelease previousValue = this._WorkOrderRelease.Entity;
				if (((previousValue != value) 
							|| (this._WorkOrderRelease.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._WorkOrderRelease.Entity = null;
						previousValue.MRPDetails.Remove(this);
					}
					this._WorkOrderRelease.Entity = value;
					if ((value != null))
					{
						value.MRPDetails.Add(this);
						this._WorkOrderReleaseFK = value.WorkOrderReleasePK;
					}
					else
					{
						this._WorkOrderReleaseFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("WorkOrderRelease");
				}
			}
		}
		
		/// <summary>
		/// Raised before any column or association value is overwritten, always with an empty
		/// property name.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		/// <summary>
		/// Raised after a value is stored, carrying the name of the property that changed.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// LINQ to SQL's change tracker relies on this notice to keep the original values it needs
		/// when it writes the update. An override that stops raising the event hides changes from
		/// the tracker.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			// Having no subscribers is normal for a record built outside a data context; the event
			// is then skipped.
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Every setter passes its own property name as a literal. Renaming a property without
		/// changing that string makes bound listeners refresh the wrong property, or none.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				// A new argument object is created on every call, unlike the shared one used for
				// PropertyChanging.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
#pragma warning restore 1591
