/*
 * Maps rows of dbo.SalesTax for LINQ to SQL in the style of the other entities: identity key,
 * notifying setters, rowversion LastAccess and the associations that the other entities declare
 * towards it.
 */
namespace Lorrania.BusinessObjects
{
	using System;
	using System.ComponentModel;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;

	[Table(Name = "dbo.SalesTax")]
	public partial class SalesTax : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Reused empty-named PropertyChanging args, one per class.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _SalesTaxPK;
		private int? _GeneralLedgerAccountFK;
		private string _Name;
		private string _TaxCodeReference;
		private decimal _Rate;
		private Binary _LastAccess;
		private EntityRef<GeneralLedgerAccount> _GeneralLedgerAccount;

		public SalesTax()
		{
			_GeneralLedgerAccount = default(EntityRef<GeneralLedgerAccount>);
		}

		/// <summary>
		/// Identity key generated on insert and read back then; the base Id below maps onto it.
		/// </summary>
		[Column(Storage = "_SalesTaxPK", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true, UpdateCheck = UpdateCheck.Never)]
		public int SalesTaxPK
		{
			get { return _SalesTaxPK; }
			set { if (_SalesTaxPK != value) { SendPropertyChanging(); _SalesTaxPK = value; SendPropertyChanged("SalesTaxPK"); } }
		}

		[Column(Storage = "_GeneralLedgerAccountFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? GeneralLedgerAccountFK
		{
			get { return _GeneralLedgerAccountFK; }
			// Accepts a raw ledger key only until GeneralLedgerAccount has been loaded or
			// assigned; after that this setter throws ForeignKeyReferenceAlreadyHasValueException
			// and the account must be switched through the association.
			set { if (_GeneralLedgerAccountFK != value) { if (_GeneralLedgerAccount.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _GeneralLedgerAccountFK = value; SendPropertyChanged("GeneralLedgerAccountFK"); } }
		}

		[Column(Storage = "_Name", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string Name
		{
			get { return _Name; }
			set { if (_Name != value) { SendPropertyChanging(); _Name = value; SendPropertyChanged("Name"); } }
		}

		[Column(Storage = "_TaxCodeReference", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string TaxCodeReference
		{
			get { return _TaxCodeReference; }
			set { if (_TaxCodeReference != value) { SendPropertyChanging(); _TaxCodeReference = value; SendPropertyChanged("TaxCodeReference"); } }
		}

		/// <summary>
		/// Non-nullable column, so a new instance starts with a rate of 0 and every saved row has a
		/// rate; 17 digits with 5 decimals, e.g. 0.07500, and the setter checks no range.
		/// </summary>
		[Column(Storage = "_Rate", DbType = "Decimal(17,5) NOT NULL", CanBeNull = false, UpdateCheck = UpdateCheck.Never)]
		public decimal Rate
		{
			get { return _Rate; }
			set { if (_Rate != value) { SendPropertyChanging(); _Rate = value; SendPropertyChanged("Rate"); } }
		}

		[Column(Storage = "_LastAccess", AutoSync = AutoSync.Always, DbType = "rowversion", IsDbGenerated = true, IsVersion = true, UpdateCheck = UpdateCheck.Never)]
		public Binary LastAccess
		{
			get { return _LastAccess; }
			set { if (_LastAccess != value) { SendPropertyChanging(); _LastAccess = value; SendPropertyChanged("LastAccess"); } }
		}

		[Association(Name = "GeneralLedgerAccount_SalesTax", Storage = "_GeneralLedgerAccount", ThisKey = "GeneralLedgerAccountFK", OtherKey = "GeneralLedgerAccountPK", IsForeignKey = true)]
		public GeneralLedgerAccount GeneralLedgerAccount
		{
			get { return _GeneralLedgerAccount.Entity; }
			set
			{
				GeneralLedgerAccount previousValue = _GeneralLedgerAccount.Entity;
				// The guard lets a first assignment through even when it equals the current value,
				// so assigning null to a new instance still marks the reference as assigned.
				if (previousValue != value || _GeneralLedgerAccount.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						// Clearing the reference before the old account's SalesTaxes drops this
						// row keeps a removal callback that sets GeneralLedgerAccount to null from
						// doing any further work here.
						_GeneralLedgerAccount.Entity = null;
						previousValue.SalesTaxes.Remove(this);
					}
					_GeneralLedgerAccount.Entity = value;
					if (value != null)
					{
						// Adding to the new account's set after the reference is in place means a
						// callback setting the account again sees an equal value and stops.
						value.SalesTaxes.Add(this);
						// Field write instead of the FK setter, which would throw now; an account
						// with GeneralLedgerAccountPK 12 leaves GeneralLedgerAccountFK at 12, and
						// a null account leaves it null.
						_GeneralLedgerAccountFK = value.GeneralLedgerAccountPK;
					}
					else
					{
						_GeneralLedgerAccountFK = default(int?);
					}
					// Change is reported under GeneralLedgerAccount, not under
					// GeneralLedgerAccountFK, though both changed.
					SendPropertyChanged("GeneralLedgerAccount");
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

		public override int Id
		{
			// Id maps straight onto SalesTaxPK.
			get { return SalesTaxPK; }
			set { SalesTaxPK = value; }
		}
	}
}
