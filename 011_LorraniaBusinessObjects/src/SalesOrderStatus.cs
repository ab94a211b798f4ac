/*
 * Maps rows of dbo.SalesOrderStatus for LINQ to SQL in the style of the other entities: identity key,
 * notifying setters, rowversion LastAccess and the associations that the other entities declare
 * towards it.
 */
namespace Lorrania.BusinessObjects
{
	using System;
	using System.ComponentModel;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;

	[Table(Name = "dbo.SalesOrderStatus")]
	public partial class SalesOrderStatus : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Shared empty-named args for PropertyChanging, allocated once for the class.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _SalesOrderStatusPK;
		private string _Code;
		private string _Description;
		private Binary _LastAccess;
		/// <summary>
		/// Three child collections, one per association whose child column points at this status;
		/// none is ever replaced, the constructor builds each one with callbacks that keep the
		/// child's SalesOrderStatus reference in step.
		/// </summary>
		private EntitySet<SalesOrderLineItemInventoryLocation> _SalesOrderLineItemInventoryLocations;
		private EntitySet<SalesOrderLine> _SalesOrderLines;
		private EntitySet<SalesOrder> _SalesOrders;

		public SalesOrderStatus()
		{
			// Callbacks are bound once per instance here, so adding to or removing from any of the
			// three sets reaches the matching attach_ or detach_ method below.
			_SalesOrderLineItemInventoryLocations = new EntitySet<SalesOrderLineItemInventoryLocation>(new Action<SalesOrderLineItemInventoryLocation>(attach_SalesOrderLineItemInventoryLocations), new Action<SalesOrderLineItemInventoryLocation>(detach_SalesOrderLineItemInventoryLocations));
			_SalesOrderLines = new EntitySet<SalesOrderLine>(new Action<SalesOrderLine>(attach_SalesOrderLines), new Action<SalesOrderLine>(detach_SalesOrderLines));
			_SalesOrders = new EntitySet<SalesOrder>(new Action<SalesOrder>(attach_SalesOrders), new Action<SalesOrder>(detach_SalesOrders));
		}

		/// <summary>
		/// Identity key filled by the database and copied back after insert; the child sets join on
		/// it through their own foreign key columns.
		/// </summary>
		[Column(Storage = "_SalesOrderStatusPK", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true, UpdateCheck = UpdateCheck.Never)]
		public int SalesOrderStatusPK
		{
			get { return _SalesOrderStatusPK; }
			set { if (_SalesOrderStatusPK != value) { SendPropertyChanging(); _SalesOrderStatusPK = value; SendPropertyChanged("SalesOrderStatusPK"); } }
		}

		[Column(Storage = "_Code", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string Code
		{
			get { return _Code; }
			set { if (_Code != value) { SendPropertyChanging(); _Code = value; SendPropertyChanged("Code"); } }
		}

		[Column(Storage = "_Description", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string Description
		{
			get { return _Description; }
			set { if (_Description != value) { SendPropertyChanging(); _Description = value; SendPropertyChanged("Description"); } }
		}

		/// <summary>
		/// Version column read back after each insert and update and used to spot a row changed by
		/// someone else since it was read.
		/// </summary>
		[Column(Storage = "_LastAccess", AutoSync = AutoSync.Always, DbType = "rowversion", IsDbGenerated = true, IsVersion = true, UpdateCheck = UpdateCheck.Never)]
		public Binary LastAccess
		{
			get { return _LastAccess; }
			set { if (_LastAccess != value) { SendPropertyChanging(); _LastAccess = value; SendPropertyChanged("LastAccess"); } }
		}

		[Association(Name = "SalesOrderStatus_SalesOrderLineItemInventoryLocation", Storage = "_SalesOrderLineItemInventoryLocations", ThisKey = "SalesOrderStatusPK", OtherKey = "SalesOrderStatusFK")]
		public EntitySet<SalesOrderLineItemInventoryLocation> SalesOrderLineItemInventoryLocations
		{
			get { return _SalesOrderLineItemInventoryLocations; }
			// Assign loads the given items into the existing set instead of swapping the field, so
			// the object the getter returns keeps its attach and detach callbacks.
			set { _SalesOrderLineItemInventoryLocations.Assign(value); }
		}

		/// <summary>
		/// The child column here is SalesOrderLineStatusFK, unlike the SalesOrderStatusFK used by
		/// the two sibling associations; queries and mappings must use that name for lines.
		/// </summary>
		[Association(Name = "SalesOrderStatus_SalesOrderLine", Storage = "_SalesOrderLines", ThisKey = "SalesOrderStatusPK", OtherKey = "SalesOrderLineStatusFK")]
		public EntitySet<SalesOrderLine> SalesOrderLines
		{
			get { return _SalesOrderLines; }
			set { _SalesOrderLines.Assign(value); }
		}

		[Association(Name = "SalesOrderStatus_SalesOrder", Storage = "_SalesOrders", ThisKey = "SalesOrderStatusPK", OtherKey = "SalesOrderStatusFK")]
		public EntitySet<SalesOrder> SalesOrders
		{
			get { return _SalesOrders; }
			// Same as the other sets: the field is kept and filled from the given sequence.
			set { _SalesOrders.Assign(value); }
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

		private void attach_SalesOrderLineItemInventoryLocations(SalesOrderLineItemInventoryLocation entity)
		{
			// Raised on this status before the child changes, so listeners on the parent learn
			// that its set is about to grow.
			SendPropertyChanging();
			// Adding a location to the set hands the link to the child's SalesOrderStatus setter,
			// which is where the child's own key is updated.
			entity.SalesOrderStatus = this;
		}

		private void detach_SalesOrderLineItemInventoryLocations(SalesOrderLineItemInventoryLocation entity)
		{
			SendPropertyChanging();
			// Removal only clears the child's reference; the child row itself is not deleted here.
			entity.SalesOrderStatus = null;
		}

		private void attach_SalesOrderLines(SalesOrderLine entity)
		{
			SendPropertyChanging();
			// Same pattern for lines: adding to SalesOrderLines points each line's
			// SalesOrderStatus at this status.
			entity.SalesOrderStatus = this;
		}

		private void detach_SalesOrderLines(SalesOrderLine entity)
		{
			SendPropertyChanging();
			entity.SalesOrderStatus = null;
		}

		private void attach_SalesOrders(SalesOrder entity)
		{
			SendPropertyChanging();
			// Adding an order to SalesOrders makes this status the order's SalesOrderStatus.
			entity.SalesOrderStatus = this;
		}

		private void detach_SalesOrders(SalesOrder entity)
		{
			SendPropertyChanging();
			// Removing an order from the set leaves it with a null status.
			entity.SalesOrderStatus = null;
		}

		public override int Id
		{
			// Base Id mapped to SalesOrderStatusPK in both directions.
			get { return SalesOrderStatusPK; }
			set { SalesOrderStatusPK = value; }
		}
	}
}
