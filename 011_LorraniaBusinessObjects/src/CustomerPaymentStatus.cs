/*
 * Maps rows of dbo.CustomerPaymentStatus for LINQ to SQL in the style of the other entities: identity key,
 * notifying setters, rowversion LastAccess and the associations that the other entities declare
 * towards it.
 */
namespace Lorrania.BusinessObjects
{
	using System;
	using System.ComponentModel;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;

	[Table(Name = "dbo.CustomerPaymentStatus")]
	public partial class CustomerPaymentStatus : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Shared args, built once for the type and reused on every PropertyChanging raise.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _CustomerPaymentStatusPK;
		private string _Code;
		private string _Description;
		private Binary _LastAccess;
		/// <summary>
		/// Holds the payments whose CustomerPaymentStatusFK equals this object's key. It is created
		/// in the constructor and kept for the object's lifetime, because the property setter
		/// copies into it rather than replacing it.
		/// </summary>
		private EntitySet<CustomerPayment> _CustomerPayments;

		public CustomerPaymentStatus()
		{
			// The two callbacks run whenever a CustomerPayment is added to or removed from the
			// set, including through Assign. That keeps each payment's CustomerPaymentStatus in
			// line with membership.
			_CustomerPayments = new EntitySet<CustomerPayment>(new Action<CustomerPayment>(attach_CustomerPayments), new Action<CustomerPayment>(detach_CustomerPayments));
		}

		/// <summary>
		/// Identity key. It is 0 on a new object until the insert and AutoSync.OnInsert supply the
		/// generated value.
		/// </summary>
		[Column(Storage = "_CustomerPaymentStatusPK", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true, UpdateCheck = UpdateCheck.Never)]
		public int CustomerPaymentStatusPK
		{
			get { return _CustomerPaymentStatusPK; }
			set { if (_CustomerPaymentStatusPK != value) { SendPropertyChanging(); _CustomerPaymentStatusPK = value; SendPropertyChanged("CustomerPaymentStatusPK"); } }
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
		/// Version token for the optimistic check on update and delete. It is refreshed after each
		/// insert and update.
		/// </summary>
		[Column(Storage = "_LastAccess", AutoSync = AutoSync.Always, DbType = "rowversion", IsDbGenerated = true, IsVersion = true, UpdateCheck = UpdateCheck.Never)]
		public Binary LastAccess
		{
			get { return _LastAccess; }
			set { if (_LastAccess != value) { SendPropertyChanging(); _LastAccess = value; SendPropertyChanged("LastAccess"); } }
		}

		[Association(Name = "CustomerPaymentStatus_CustomerPayment", Storage = "_CustomerPayments", ThisKey = "CustomerPaymentStatusPK", OtherKey = "CustomerPaymentStatusFK")]
		public EntitySet<CustomerPayment> CustomerPayments
		{
			get { return _CustomerPayments; }
			// Assign replaces the contents, not the instance, so the callbacks wired in the
			// constructor keep firing for each payment added or removed.
			set { _CustomerPayments.Assign(value); }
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
			// Raises this object's PropertyChanging before the payment is re-pointed, so a
			// tracking DataContext sees this side change as well.
			SendPropertyChanging();
			entity.CustomerPaymentStatus = this;
		}

		private void detach_CustomerPayments(CustomerPayment entity)
		{
			SendPropertyChanging();
			// Clears the payment's back-reference when it leaves the set. What that does to the
			// payment's own key is decided by CustomerPayment's setter.
			entity.CustomerPaymentStatus = null;
		}

		/// <summary>
		/// Maps the base type's Id onto the identity key through its notifying setter.
		/// </summary>
		public override int Id
		{
			get { return CustomerPaymentStatusPK; }
			set { CustomerPaymentStatusPK = value; }
		}
	}
}
