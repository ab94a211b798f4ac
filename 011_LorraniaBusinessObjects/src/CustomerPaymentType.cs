/*
 * Maps rows of dbo.CustomerPaymentType for LINQ to SQL in the style of the other entities: identity key,
 * notifying setters, rowversion LastAccess and the associations that the other entities declare
 * towards it.
 */
namespace Lorrania.BusinessObjects
{
	using System;
	using System.ComponentModel;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;

	[Table(Name = "dbo.CustomerPaymentType")]
	public partial class CustomerPaymentType : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Shared args, built once for the type and reused on every PropertyChanging raise.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _CustomerPaymentTypePK;
		private string _Code;
		private string _Description;
		private Binary _LastAccess;
		/// <summary>
		/// Payments whose CustomerPaymentTypeFK equals this object's key.
		/// </summary>
		private EntitySet<CustomerPayment> _CustomerPayments;
		/// <summary>
		/// Ledger details whose CustomerPaymentTypeFK equals this object's key. Both sets hang off
		/// the same key but track separate tables.
		/// </summary>
		private EntitySet<GeneralLedgerDetail> _GeneralLedgerDetails;

		public CustomerPaymentType()
		{
			// Each set gets its own pair of callbacks, so adding to or removing from one never
			// touches the other. Both are created here and never replaced afterwards.
			_CustomerPayments = new EntitySet<CustomerPayment>(new Action<CustomerPayment>(attach_CustomerPayments), new Action<CustomerPayment>(detach_CustomerPayments));
			_GeneralLedgerDetails = new EntitySet<GeneralLedgerDetail>(new Action<GeneralLedgerDetail>(attach_GeneralLedgerDetails), new Action<GeneralLedgerDetail>(detach_GeneralLedgerDetails));
		}

		/// <summary>
		/// Identity key. It reads 0 on a new object until SubmitChanges inserts the row and
		/// AutoSync.OnInsert copies back the generated value.
		/// </summary>
		[Column(Storage = "_CustomerPaymentTypePK", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true, UpdateCheck = UpdateCheck.Never)]
		public int CustomerPaymentTypePK
		{
			get { return _CustomerPaymentTypePK; }
			set { if (_CustomerPaymentTypePK != value) { SendPropertyChanging(); _CustomerPaymentTypePK = value; SendPropertyChanged("CustomerPaymentTypePK"); } }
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
		/// Rowversion used alone for the optimistic check on update and delete, because every other
		/// column is UpdateCheck.Never. AutoSync.Always refreshes it after each insert and update.
		/// </summary>
		[Column(Storage = "_LastAccess", AutoSync = AutoSync.Always, DbType = "rowversion", IsDbGenerated = true, IsVersion = true, UpdateCheck = UpdateCheck.Never)]
		public Binary LastAccess
		{
			get { return _LastAccess; }
			set { if (_LastAccess != value) { SendPropertyChanging(); _LastAccess = value; SendPropertyChanged("LastAccess"); } }
		}

		[Association(Name = "CustomerPaymentType_CustomerPayment", Storage = "_CustomerPayments", ThisKey = "CustomerPaymentTypePK", OtherKey = "CustomerPaymentTypeFK")]
		public EntitySet<CustomerPayment> CustomerPayments
		{
			get { return _CustomerPayments; }
			// Assign copies the given payments into the existing set, so the constructor's
			// callbacks fire for each entry removed or added.
			set { _CustomerPayments.Assign(value); }
		}

		[Association(Name = "CustomerPaymentType_GeneralLedgerDetail", Storage = "_GeneralLedgerDetails", ThisKey = "CustomerPaymentTypePK", OtherKey = "CustomerPaymentTypeFK")]
		public EntitySet<GeneralLedgerDetail> GeneralLedgerDetails
		{
			get { return _GeneralLedgerDetails; }
			// Same as CustomerPayments: the instance is kept, and the ledger-detail callbacks run
			// per entry.
			set { _GeneralLedgerDetails.Assign(value); }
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

		private void attach_CustomerPayments(CustomerPayment entity)
		{
			// Runs when a payment joins the set. It raises this object's PropertyChanging first,
			// then points the payment back here.
			SendPropertyChanging();
			entity.CustomerPaymentType = this;
		}

		private void detach_CustomerPayments(CustomerPayment entity)
		{
			SendPropertyChanging();
			// Runs when a payment leaves the set and nulls its back-reference.
			entity.CustomerPaymentType = null;
		}

		private void attach_GeneralLedgerDetails(GeneralLedgerDetail entity)
		{
			// Same two steps for a ledger detail joining GeneralLedgerDetails.
			SendPropertyChanging();
			entity.CustomerPaymentType = this;
		}

		private void detach_GeneralLedgerDetails(GeneralLedgerDetail entity)
		{
			SendPropertyChanging();
			// A ledger detail leaving the set has its back-reference cleared.
			entity.CustomerPaymentType = null;
		}

		public override int Id
		{
			// Id is read and written through CustomerPaymentTypePK, so writes raise both
			// notifications.
			get { return CustomerPaymentTypePK; }
			set { CustomerPaymentTypePK = value; }
		}
	}
}
