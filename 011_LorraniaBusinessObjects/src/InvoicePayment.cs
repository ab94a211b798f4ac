/*
 * Maps rows of dbo.InvoicePayment for LINQ to SQL in the style of the other entities: identity key,
 * notifying setters, rowversion LastAccess and the associations that the other entities declare
 * towards it.
 */
namespace Lorrania.BusinessObjects
{
	using System;
	using System.ComponentModel;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;

	[Table(Name = "dbo.InvoicePayment")]
	public partial class InvoicePayment : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Shared PropertyChanging args with no property name, reused by all setters.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		/// <summary>
		/// Identity key, copied back from the database after insert. A payment that has not been
		/// inserted holds 0.
		/// </summary>
		private int _InvoicePaymentPK;
		private int? _InvoiceFK;
		/// <summary>
		/// CreateDate can never be null. A new payment holds DateTime.MinValue until it is set, and
		/// that value lies before the range of the SQL DateTime type, so it must be assigned before
		/// saving.
		/// </summary>
		private DateTime _CreateDate;
		private string _ReferenceNumber;
		/// <summary>
		/// Amount is non-nullable Decimal(17,5), so it defaults to 0. The database keeps 5 decimal
		/// places, for example 250.12500.
		/// </summary>
		private decimal _Amount;
		/// <summary>
		/// Unlike CreateDate, ReceivedDate may be null, which means no receipt date has been
		/// recorded.
		/// </summary>
		private DateTime? _ReceivedDate;
		private Binary _LastAccess;
		private EntityRef<Invoice> _Invoice;

		public InvoicePayment()
		{
			_Invoice = default(EntityRef<Invoice>);
		}

		[Column(Storage = "_InvoicePaymentPK", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true, UpdateCheck = UpdateCheck.Never)]
		public int InvoicePaymentPK
		{
			get { return _InvoicePaymentPK; }
			set { if (_InvoicePaymentPK != value) { SendPropertyChanging(); _InvoicePaymentPK = value; SendPropertyChanged("InvoicePaymentPK"); } }
		}

		[Column(Storage = "_InvoiceFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? InvoiceFK
		{
			get { return _InvoiceFK; }
			// Throws if the Invoice reference is already loaded or assigned; move a payment by
			// setting Invoice instead. Equal values are ignored without events.
			set { if (_InvoiceFK != value) { if (_Invoice.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _InvoiceFK = value; SendPropertyChanged("InvoiceFK"); } }
		}

		[Column(Storage = "_CreateDate", DbType = "DateTime NOT NULL", CanBeNull = false, UpdateCheck = UpdateCheck.Never)]
		public DateTime CreateDate
		{
			get { return _CreateDate; }
			set { if (_CreateDate != value) { SendPropertyChanging(); _CreateDate = value; SendPropertyChanged("CreateDate"); } }
		}

		[Column(Storage = "_ReferenceNumber", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string ReferenceNumber
		{
			get { return _ReferenceNumber; }
			set { if (_ReferenceNumber != value) { SendPropertyChanging(); _ReferenceNumber = value; SendPropertyChanged("ReferenceNumber"); } }
		}

		[Column(Storage = "_Amount", DbType = "Decimal(17,5) NOT NULL", CanBeNull = false, UpdateCheck = UpdateCheck.Never)]
		public decimal Amount
		{
			get { return _Amount; }
			set { if (_Amount != value) { SendPropertyChanging(); _Amount = value; SendPropertyChanged("Amount"); } }
		}

		[Column(Storage = "_ReceivedDate", DbType = "DateTime", UpdateCheck = UpdateCheck.Never)]
		public DateTime? ReceivedDate
		{
			get { return _ReceivedDate; }
			set { if (_ReceivedDate != value) { SendPropertyChanging(); _ReceivedDate = value; SendPropertyChanged("ReceivedDate"); } }
		}

		/// <summary>
		/// Rowversion for optimistic concurrency, reloaded after every insert and update.
		/// </summary>
		[Column(Storage = "_LastAccess", AutoSync = AutoSync.Always, DbType = "rowversion", IsDbGenerated = true, IsVersion = true, UpdateCheck = UpdateCheck.Never)]
		public Binary LastAccess
		{
			get { return _LastAccess; }
			set { if (_LastAccess != value) { SendPropertyChanging(); _LastAccess = value; SendPropertyChanged("LastAccess"); } }
		}

		[Association(Name = "Invoice_InvoicePayment", Storage = "_Invoice", ThisKey = "InvoiceFK", OtherKey = "InvoicePK", IsForeignKey = true)]
		public Invoice Invoice
		{
			get { return _Invoice.Entity; }
			set
			{
				Invoice previousValue = _Invoice.Entity;
				// Also runs for an unchanged value while the reference has never been loaded or
				// assigned. That way, a first assignment of null still records the state and
				// clears InvoiceFK.
				if (previousValue != value || _Invoice.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						_Invoice.Entity = null;
						// The reference is cleared before the payment is removed from the old
						// invoice's InvoicePayments. A callback that nulls this property back then
						// finds nothing to do.
						previousValue.InvoicePayments.Remove(this);
					}
					_Invoice.Entity = value;
					if (value != null)
					{
						value.InvoicePayments.Add(this);
						// Adds the payment to the new invoice's collection, then copies its key.
						// An invoice whose InvoicePK is 42 leaves InvoiceFK at 42.
						_InvoiceFK = value.InvoicePK;
					}
					else
					{
						_InvoiceFK = default(int?);
					}
					SendPropertyChanged("Invoice");
				}
			}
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

		/// <summary>
		/// Maps the base-class Id onto InvoicePaymentPK through the notifying setter.
		/// </summary>
		public override int Id
		{
			get { return InvoicePaymentPK; }
			set { InvoicePaymentPK = value; }
		}
	}
}
