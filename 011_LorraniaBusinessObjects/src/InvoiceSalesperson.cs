/*
 * Maps rows of dbo.InvoiceSalesperson for LINQ to SQL in the style of the other entities: identity key,
 * notifying setters, rowversion LastAccess and the associations that the other entities declare
 * towards it.
 */
namespace Lorrania.BusinessObjects
{
	using System;
	using System.ComponentModel;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;

	[Table(Name = "dbo.InvoiceSalesperson")]
	public partial class InvoiceSalesperson : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Empty-name PropertyChanging args reused by every setter of this type.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		/// <summary>
		/// Identity key that the database assigns on insert. It is 0 until then.
		/// </summary>
		private int _InvoiceSalespersonPK;
		private int? _InvoiceFK;
		/// <summary>
		/// The salesperson's key. It points at a Party row through the Party association, whose
		/// ThisKey is SalespersonFK.
		/// </summary>
		private int? _SalespersonFK;
		/// <summary>
		/// Non-nullable Decimal(17,5) amounts, so a new record starts with both at 0.
		/// </summary>
		private decimal _CommissionAmount;
		private decimal _PaidAmount;
		/// <summary>
		/// Nullable, unlike the two amounts above. Nothing here computes CommissionAmount from it.
		/// </summary>
		private decimal? _CommissionPercentage;
		private Binary _LastAccess;
		private EntityRef<Invoice> _Invoice;
		/// <summary>
		/// Reference to the Party acting as salesperson. Its loaded or assigned state guards
		/// SalespersonFK.
		/// </summary>
		private EntityRef<Party> _Party;

		public InvoiceSalesperson()
		{
			_Invoice = default(EntityRef<Invoice>);
			_Party = default(EntityRef<Party>);
		}

		[Column(Storage = "_InvoiceSalespersonPK", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true, UpdateCheck = UpdateCheck.Never)]
		public int InvoiceSalespersonPK
		{
			get { return _InvoiceSalespersonPK; }
			set { if (_InvoiceSalespersonPK != value) { SendPropertyChanging(); _InvoiceSalespersonPK = value; SendPropertyChanged("InvoiceSalespersonPK"); } }
		}

		[Column(Storage = "_InvoiceFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? InvoiceFK
		{
			get { return _InvoiceFK; }
			// Throws once the Invoice object has been loaded or assigned; reassign Invoice
			// instead. An equal value is a no-op.
			set { if (_InvoiceFK != value) { if (_Invoice.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _InvoiceFK = value; SendPropertyChanged("InvoiceFK"); } }
		}

		[Column(Storage = "_SalespersonFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? SalespersonFK
		{
			get { return _SalespersonFK; }
			// Guarded by _Party, because that association maps SalespersonFK. The raw key cannot
			// change once a Party is loaded or assigned.
			set { if (_SalespersonFK != value) { if (_Party.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _SalespersonFK = value; SendPropertyChanged("SalespersonFK"); } }
		}

		[Column(Storage = "_CommissionAmount", DbType = "Decimal(17,5) NOT NULL", CanBeNull = false, UpdateCheck = UpdateCheck.Never)]
		public decimal CommissionAmount
		{
			get { return _CommissionAmount; }
			set { if (_CommissionAmount != value) { SendPropertyChanging(); _CommissionAmount = value; SendPropertyChanged("CommissionAmount"); } }
		}

		[Column(Storage = "_PaidAmount", DbType = "Decimal(17,5) NOT NULL", CanBeNull = false, UpdateCheck = UpdateCheck.Never)]
		public decimal PaidAmount
		{
			get { return _PaidAmount; }
			set { if (_PaidAmount != value) { SendPropertyChanging(); _PaidAmount = value; SendPropertyChanged("PaidAmount"); } }
		}

		[Column(Storage = "_CommissionPercentage", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? CommissionPercentage
		{
			get { return _CommissionPercentage; }
			set { if (_CommissionPercentage != value) { SendPropertyChanging(); _CommissionPercentage = value; SendPropertyChanged("CommissionPercentage"); } }
		}

		/// <summary>
		/// Rowversion that LINQ to SQL compares on update and delete and refreshes after each
		/// insert and update.
		/// </summary>
		[Column(Storage = "_LastAccess", AutoSync = AutoSync.Always, DbType = "rowversion", IsDbGenerated = true, IsVersion = true, UpdateCheck = UpdateCheck.Never)]
		public Binary LastAccess
		{
			get { return _LastAccess; }
			set { if (_LastAccess != value) { SendPropertyChanging(); _LastAccess = value; SendPropertyChanged("LastAccess"); } }
		}

		[Association(Name = "Invoice_InvoiceSalesperson", Storage = "_Invoice", ThisKey = "InvoiceFK", OtherKey = "InvoicePK", IsForeignKey = true)]
		public Invoice Invoice
		{
			get { return _Invoice.Entity; }
			set
			{
				Invoice previousValue = _Invoice.Entity;
				// The extra test lets a first assignment through even when the value is unchanged,
				// such as null on a fresh record, so the reference becomes assigned and InvoiceFK
				// is cleared.
				if (previousValue != value || _Invoice.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						// The reference is nulled before leaving the old invoice's collection. A
						// callback that sets this property to null then returns immediately.
						_Invoice.Entity = null;
						previousValue.InvoiceSalespersons.Remove(this);
					}
					_Invoice.Entity = value;
					if (value != null)
					{
						value.InvoiceSalespersons.Add(this);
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

		[Association(Name = "Party_InvoiceSalesperson", Storage = "_Party", ThisKey = "SalespersonFK", OtherKey = "PartyPK", IsForeignKey = true)]
		public Party Party
		{
			get { return _Party.Entity; }
			set
			{
				Party previousValue = _Party.Entity;
				// Same flow as Invoice, applied to the salesperson Party and SalespersonFK.
				if (previousValue != value || _Party.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						_Party.Entity = null;
						// The record is removed from the previous Party's InvoiceSalespersons only
						// after the reference has been cleared.
						previousValue.InvoiceSalespersons.Remove(this);
					}
					_Party.Entity = value;
					if (value != null)
					{
						value.InvoiceSalespersons.Add(this);
						// The Party's key is copied directly, bypassing the SalespersonFK setter,
						// which would now throw. A Party whose PartyPK is 15 leaves SalespersonFK
						// at 15.
						_SalespersonFK = value.PartyPK;
					}
					else
					{
						_SalespersonFK = default(int?);
					}
					SendPropertyChanged("Party");
				}
			}
		}

		/// <summary>
		/// Alias for Party. Setting it runs the Party setter, so listeners receive "Party" rather
		/// than "Salesperson".
		/// </summary>
		public Party Salesperson
		{
			get { return Party; }
			set { Party = value; }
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
		/// Exposes InvoiceSalespersonPK as the base-class Id. Writes go through the notifying key
		/// setter.
		/// </summary>
		public override int Id
		{
			get { return InvoiceSalespersonPK; }
			set { InvoiceSalespersonPK = value; }
		}
	}
}
