/*
 * Maps rows of dbo.BillPaymentCheckStatus for LINQ to SQL in the style of the other entities: identity key,
 * notifying setters, rowversion LastAccess and the associations that the other entities declare
 * towards it.
 */
namespace Lorrania.BusinessObjects
{
	using System;
	using System.ComponentModel;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;

	[Table(Name = "dbo.BillPaymentCheckStatus")]
	public partial class BillPaymentCheckStatus : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One args object is shared by every instance and every property, so raising
		/// PropertyChanging allocates nothing. Listeners get the same args whichever property is
		/// about to change; only PropertyChanged names the property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _BillPaymentCheckStatusPK;
		private string _Code;
		private string _Description;
		private Binary _LastAccess;
		/// <summary>
		/// Holds the BillPaymentCheck rows whose BillPaymentCheckStatusFK equals this row's key. It
		/// is created once in the constructor, and the setter below only refills it, so the same
		/// set object lives as long as the entity.
		/// </summary>
		private EntitySet<BillPaymentCheck> _BillPaymentChecks;

		public BillPaymentCheckStatus()
		{
			// The callbacks run when a BillPaymentCheck is added to or removed from this set. They
			// point that child's BillPaymentCheckStatus at this object or clear it, so both ends
			// of the association stay in step.
			_BillPaymentChecks = new EntitySet<BillPaymentCheck>(new Action<BillPaymentCheck>(attach_BillPaymentChecks), new Action<BillPaymentCheck>(detach_BillPaymentChecks));
		}

		/// <summary>
		/// SQL Server assigns the identity on insert. AutoSync.OnInsert reads it back into the
		/// field after SubmitChanges, so a new object holds 0 until then.
		/// </summary>
		[Column(Storage = "_BillPaymentCheckStatusPK", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true, UpdateCheck = UpdateCheck.Never)]
		public int BillPaymentCheckStatusPK
		{
			get { return _BillPaymentCheckStatusPK; }
			// Changing fires before the write so the change tracker can record the old state.
			// Assigning the value already held fires nothing and leaves the entity unmodified.
			set { if (_BillPaymentCheckStatusPK != value) { SendPropertyChanging(); _BillPaymentCheckStatusPK = value; SendPropertyChanged("BillPaymentCheckStatusPK"); } }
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
		/// The rowversion is the concurrency token. LINQ to SQL puts it in the WHERE clause of
		/// updates and deletes, and AutoSync.Always reloads it after every insert and update.
		/// Because the other columns use UpdateCheck.Never, they are never compared.
		/// </summary>
		[Column(Storage = "_LastAccess", AutoSync = AutoSync.Always, DbType = "rowversion", IsDbGenerated = true, IsVersion = true, UpdateCheck = UpdateCheck.Never)]
		public Binary LastAccess
		{
			get { return _LastAccess; }
			set { if (_LastAccess != value) { SendPropertyChanging(); _LastAccess = value; SendPropertyChanged("LastAccess"); } }
		}

		[Association(Name = "BillPaymentCheckStatus_BillPaymentCheck", Storage = "_BillPaymentChecks", ThisKey = "BillPaymentCheckStatusPK", OtherKey = "BillPaymentCheckStatusFK")]
		public EntitySet<BillPaymentCheck> BillPaymentChecks
		{
			get { return _BillPaymentChecks; }
			// Assign keeps this set object and replaces its contents, so the attach and detach
			// callbacks run for each child that comes or goes.
			set { _BillPaymentChecks.Assign(value); }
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

		private void attach_BillPaymentChecks(BillPaymentCheck entity)
		{
			// Raised before the child's reference changes, so this parent is also marked as
			// changing.
			SendPropertyChanging();
			entity.BillPaymentCheckStatus = this;
		}

		private void detach_BillPaymentChecks(BillPaymentCheck entity)
		{
			SendPropertyChanging();
			entity.BillPaymentCheckStatus = null;
		}

		public override int Id
		{
			// Exposes the key through the base class. Setting it goes through the key's setter, so
			// the same notifications fire.
			get { return BillPaymentCheckStatusPK; }
			set { BillPaymentCheckStatusPK = value; }
		}
	}
}
