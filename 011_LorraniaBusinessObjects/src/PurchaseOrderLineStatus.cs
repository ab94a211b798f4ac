/*
 * Maps rows of dbo.PurchaseOrderLineStatus for LINQ to SQL in the style of the other entities: identity key,
 * notifying setters, rowversion LastAccess and the associations that the other entities declare
 * towards it.
 */
namespace Lorrania.BusinessObjects
{
	using System;
	using System.ComponentModel;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;

	[Table(Name = "dbo.PurchaseOrderLineStatus")]
	public partial class PurchaseOrderLineStatus : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One instance is shared by every PurchaseOrderLineStatus. The empty property name tells
		/// PropertyChanging listeners nothing about which member changes.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _PurchaseOrderLineStatusPK;
		private string _Code;
		private string _Description;
		private Binary _LastAccess;
		/// <summary>
		/// This set holds the PurchaseOrderLine rows whose PurchaseOrderLineStatusFK equals this
		/// key.
		/// </summary>
		private EntitySet<PurchaseOrderLine> _PurchaseOrderLines;

		public PurchaseOrderLineStatus()
		{
			// The attach and detach delegates keep each line's PurchaseOrderLineStatus in step
			// with membership of this set: adding sets the reference to this object, and removing
			// clears it.
			_PurchaseOrderLines = new EntitySet<PurchaseOrderLine>(new Action<PurchaseOrderLine>(attach_PurchaseOrderLines), new Action<PurchaseOrderLine>(detach_PurchaseOrderLines));
		}

		[Column(Storage = "_PurchaseOrderLineStatusPK", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true, UpdateCheck = UpdateCheck.Never)]
		public int PurchaseOrderLineStatusPK
		{
			get { return _PurchaseOrderLineStatusPK; }
			// An unchanged value raises no events. A changed one raises PropertyChanging before
			// the write.
			set { if (_PurchaseOrderLineStatusPK != value) { SendPropertyChanging(); _PurchaseOrderLineStatusPK = value; SendPropertyChanged("PurchaseOrderLineStatusPK"); } }
		}

		[Column(Storage = "_Code", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string Code
		{
			get { return _Code; }
			// Strings are compared by value, so re-assigning the same text does nothing.
			set { if (_Code != value) { SendPropertyChanging(); _Code = value; SendPropertyChanged("Code"); } }
		}

		[Column(Storage = "_Description", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string Description
		{
			get { return _Description; }
			set { if (_Description != value) { SendPropertyChanging(); _Description = value; SendPropertyChanged("Description"); } }
		}

		/// <summary>
		/// As the version member, this column is compared by LINQ to SQL on update and delete.
		/// AutoSync.Always rereads it after each insert and update.
		/// </summary>
		[Column(Storage = "_LastAccess", AutoSync = AutoSync.Always, DbType = "rowversion", IsDbGenerated = true, IsVersion = true, UpdateCheck = UpdateCheck.Never)]
		public Binary LastAccess
		{
			get { return _LastAccess; }
			set { if (_LastAccess != value) { SendPropertyChanging(); _LastAccess = value; SendPropertyChanged("LastAccess"); } }
		}

		[Association(Name = "PurchaseOrderLineStatus_PurchaseOrderLine", Storage = "_PurchaseOrderLines", ThisKey = "PurchaseOrderLineStatusPK", OtherKey = "PurchaseOrderLineStatusFK")]
		public EntitySet<PurchaseOrderLine> PurchaseOrderLines
		{
			get { return _PurchaseOrderLines; }
			// Assign replaces the items inside the existing set, so the attach and detach handlers
			// run for them.
			set { _PurchaseOrderLines.Assign(value); }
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

		private void attach_PurchaseOrderLines(PurchaseOrderLine entity)
		{
			// The status raises PropertyChanging before the line's reference is changed, so the
			// tracker sees both objects change.
			SendPropertyChanging();
			entity.PurchaseOrderLineStatus = this;
		}

		private void detach_PurchaseOrderLines(PurchaseOrderLine entity)
		{
			SendPropertyChanging();
			entity.PurchaseOrderLineStatus = null;
		}

		/// <summary>
		/// Id reads and writes PurchaseOrderLineStatusPK.
		/// </summary>
		public override int Id
		{
			get { return PurchaseOrderLineStatusPK; }
			set { PurchaseOrderLineStatusPK = value; }
		}
	}
}
