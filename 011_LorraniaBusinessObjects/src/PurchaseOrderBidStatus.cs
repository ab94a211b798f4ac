/*
 * Maps rows of dbo.PurchaseOrderBidStatus for LINQ to SQL in the style of the other entities: identity key,
 * notifying setters, rowversion LastAccess and the associations that the other entities declare
 * towards it.
 */
namespace Lorrania.BusinessObjects
{
	using System;
	using System.ComponentModel;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;

	[Table(Name = "dbo.PurchaseOrderBidStatus")]
	public partial class PurchaseOrderBidStatus : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One instance is shared by all PurchaseOrderBidStatus objects. The empty name tells
		/// listeners only that a change is about to happen.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _PurchaseOrderBidStatusPK;
		private string _Code;
		private string _Description;
		private Binary _LastAccess;
		/// <summary>
		/// This set holds PurchaseRFQSupplier rows whose PurchaseOrderBidStatusFK equals this key.
		/// </summary>
		private EntitySet<PurchaseRFQSupplier> _PurchaseRFQSuppliers;
		/// <summary>
		/// This set holds PurchaseOrderSupplier rows, linked through a column of the same name,
		/// PurchaseOrderBidStatusFK.
		/// </summary>
		private EntitySet<PurchaseOrderSupplier> _PurchaseOrderSuppliers;

		public PurchaseOrderBidStatus()
		{
			// Each set is wired to an attach and detach pair. Adding an item to either set sets
			// that item's PurchaseOrderBidStatus to this object, and removing it clears the
			// reference.
			_PurchaseRFQSuppliers = new EntitySet<PurchaseRFQSupplier>(new Action<PurchaseRFQSupplier>(attach_PurchaseRFQSuppliers), new Action<PurchaseRFQSupplier>(detach_PurchaseRFQSuppliers));
			_PurchaseOrderSuppliers = new EntitySet<PurchaseOrderSupplier>(new Action<PurchaseOrderSupplier>(attach_PurchaseOrderSuppliers), new Action<PurchaseOrderSupplier>(detach_PurchaseOrderSuppliers));
		}

		[Column(Storage = "_PurchaseOrderBidStatusPK", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true, UpdateCheck = UpdateCheck.Never)]
		public int PurchaseOrderBidStatusPK
		{
			get { return _PurchaseOrderBidStatusPK; }
			// Equal values return early, so no events are raised. Otherwise PropertyChanging
			// precedes the write and PropertyChanged follows it.
			set { if (_PurchaseOrderBidStatusPK != value) { SendPropertyChanging(); _PurchaseOrderBidStatusPK = value; SendPropertyChanged("PurchaseOrderBidStatusPK"); } }
		}

		[Column(Storage = "_Code", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string Code
		{
			get { return _Code; }
			// Code and Description compare strings by value; null and empty are treated as
			// different.
			set { if (_Code != value) { SendPropertyChanging(); _Code = value; SendPropertyChanged("Code"); } }
		}

		[Column(Storage = "_Description", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string Description
		{
			get { return _Description; }
			set { if (_Description != value) { SendPropertyChanging(); _Description = value; SendPropertyChanged("Description"); } }
		}

		/// <summary>
		/// As the version member, this column is the one LINQ to SQL checks for conflicting updates
		/// and deletes. It is reread after each insert and update.
		/// </summary>
		[Column(Storage = "_LastAccess", AutoSync = AutoSync.Always, DbType = "rowversion", IsDbGenerated = true, IsVersion = true, UpdateCheck = UpdateCheck.Never)]
		public Binary LastAccess
		{
			get { return _LastAccess; }
			set { if (_LastAccess != value) { SendPropertyChanging(); _LastAccess = value; SendPropertyChanged("LastAccess"); } }
		}

		[Association(Name = "PurchaseOrderBidStatus_PurchaseRFQSupplier", Storage = "_PurchaseRFQSuppliers", ThisKey = "PurchaseOrderBidStatusPK", OtherKey = "PurchaseOrderBidStatusFK")]
		public EntitySet<PurchaseRFQSupplier> PurchaseRFQSuppliers
		{
			get { return _PurchaseRFQSuppliers; }
			// Assign swaps the contents and keeps the same EntitySet instance, so the handlers
			// fire for every item added or removed.
			set { _PurchaseRFQSuppliers.Assign(value); }
		}

		[Association(Name = "PurchaseOrderBidStatus_PurchaseOrderSupplier", Storage = "_PurchaseOrderSuppliers", ThisKey = "PurchaseOrderBidStatusPK", OtherKey = "PurchaseOrderBidStatusFK")]
		public EntitySet<PurchaseOrderSupplier> PurchaseOrderSuppliers
		{
			get { return _PurchaseOrderSuppliers; }
			set { _PurchaseOrderSuppliers.Assign(value); }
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

		private void attach_PurchaseRFQSuppliers(PurchaseRFQSupplier entity)
		{
			// The status is marked as changing before the child's reference is pointed at it. Only
			// PropertyChanging is raised here.
			SendPropertyChanging();
			entity.PurchaseOrderBidStatus = this;
		}

		private void detach_PurchaseRFQSuppliers(PurchaseRFQSupplier entity)
		{
			SendPropertyChanging();
			// Detaching clears the child's reference. The same handler shape serves both
			// collections.
			entity.PurchaseOrderBidStatus = null;
		}

		private void attach_PurchaseOrderSuppliers(PurchaseOrderSupplier entity)
		{
			SendPropertyChanging();
			// Attaching a PurchaseOrderSupplier works like attaching a PurchaseRFQSupplier, only
			// on the other collection.
			entity.PurchaseOrderBidStatus = this;
		}

		private void detach_PurchaseOrderSuppliers(PurchaseOrderSupplier entity)
		{
			SendPropertyChanging();
			entity.PurchaseOrderBidStatus = null;
		}

		/// <summary>
		/// The base class's Id maps to PurchaseOrderBidStatusPK.
		/// </summary>
		public override int Id
		{
			get { return PurchaseOrderBidStatusPK; }
			set { PurchaseOrderBidStatusPK = value; }
		}
	}
}
