/*
 * Maps rows of dbo.BillPaymentStatus for LINQ to SQL in the style of the other entities: identity key,
 * notifying setters, rowversion LastAccess and the associations that the other entities declare
 * towards it.
 */
namespace Lorrania.BusinessObjects
{
	using System;
	using System.ComponentModel;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;

	[Table(Name = "dbo.BillPaymentStatus")]
	public partial class BillPaymentStatus : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// A static args instance reused for each PropertyChanging on any BillPaymentStatus, so no
		/// allocation happens per change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _BillPaymentStatusPK;
		private string _Code;
		private string _Description;
		private Binary _LastAccess;
		/// <summary>
		/// BillPayment rows whose BillPaymentStatusFK matches this key. The set is built once in
		/// the constructor and never swapped for another object.
		/// </summary>
		private EntitySet<BillPayment> _BillPayments;

		public BillPaymentStatus()
		{
			// The attach and detach callbacks keep each BillPayment's BillPaymentStatus reference
			// in step with membership of this set. Adding sets it to this object; removing sets it
			// to null.
			_BillPayments = new EntitySet<BillPayment>(new Action<BillPayment>(attach_BillPayments), new Action<BillPayment>(detach_BillPayments));
		}

		/// <summary>
		/// The identity comes from the database. The field stays 0 on a new object until
		/// SubmitChanges inserts the row and AutoSync.OnInsert copies the generated value back.
		/// </summary>
		[Column(Storage = "_BillPaymentStatusPK", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true, UpdateCheck = UpdateCheck.Never)]
		public int BillPaymentStatusPK
		{
			get { return _BillPaymentStatusPK; }
			set { if (_BillPaymentStatusPK != value) { SendPropertyChanging(); _BillPaymentStatusPK = value; SendPropertyChanged("BillPaymentStatusPK"); } }
		}

		[Column(Storage = "_Code", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string Code
		{
			get { return _Code; }
			// The string comparison is by value, so assigning an equal string raises no events and
			// records no change. The NVarChar(100) column accepts null.
			set { if (_Code != value) { SendPropertyChanging(); _Code = value; SendPropertyChanged("Code"); } }
		}

		[Column(Storage = "_Description", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string Description
		{
			get { return _Description; }
			set { if (_Description != value) { SendPropertyChanging(); _Description = value; SendPropertyChanged("Description"); } }
		}

		/// <summary>
		/// The version column is used for optimistic concurrency. A stale value makes an update or
		/// delete match no row, which LINQ to SQL reports as a change conflict. The value is
		/// refreshed after each insert and update.
		/// </summary>
		[Column(Storage = "_LastAccess", AutoSync = AutoSync.Always, DbType = "rowversion", IsDbGenerated = true, IsVersion = true, UpdateCheck = UpdateCheck.Never)]
		public Binary LastAccess
		{
			get { return _LastAccess; }
			set { if (_LastAccess != value) { SendPropertyChanging(); _LastAccess = value; SendPropertyChanged("LastAccess"); } }
		}

		[Association(Name = "BillPaymentStatus_BillPayment", Storage = "_BillPayments", ThisKey = "BillPaymentStatusPK", OtherKey = "BillPaymentStatusFK")]
		public EntitySet<BillPayment> BillPayments
		{
			get { return _BillPayments; }
			// Assign replaces the members of the existing set rather than the set itself, and the
			// attach and detach callbacks fire for each affected payment.
			set { _BillPayments.Assign(value); }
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

		private void attach_BillPayments(BillPayment entity)
		{
			// Notifies before touching the child so the tracker records this entity as changing.
			SendPropertyChanging();
			entity.BillPaymentStatus = this;
		}

		private void detach_BillPayments(BillPayment entity)
		{
			SendPropertyChanging();
			entity.BillPaymentStatus = null;
		}

		public override int Id
		{
			// Bridges the base class Id onto the identity key, with the key's own change
			// notifications.
			get { return BillPaymentStatusPK; }
			set { BillPaymentStatusPK = value; }
		}
	}
}
