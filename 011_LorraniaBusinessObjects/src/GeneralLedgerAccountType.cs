/*
 * Maps rows of dbo.GeneralLedgerAccountType for LINQ to SQL in the style of the other entities: identity key,
 * notifying setters, rowversion LastAccess and the associations that the other entities declare
 * towards it.
 */
namespace Lorrania.BusinessObjects
{
	using System;
	using System.ComponentModel;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;

	[Table(Name = "dbo.GeneralLedgerAccountType")]
	public partial class GeneralLedgerAccountType : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One shared instance is passed on every PropertyChanging raise, so no object is allocated
		/// per change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		/// <summary>
		/// These are const copies of the GeneralLedgerAccountTypeCode values, which must themselves
		/// be compile-time constants. Assemblies that use them compile the values in, so changing
		/// those codes requires rebuilding the callers.
		/// </summary>
		public const string GENERAL_LEDGER_ACCOUNT_TYPE_CODE_001 = Lorrania.BusinessObjects.Code.GeneralLedgerAccountTypeCode.Bank;
		public const string GENERAL_LEDGER_ACCOUNT_TYPE_CODE_003 = Lorrania.BusinessObjects.Code.GeneralLedgerAccountTypeCode.OtherCurrentAsset;

		private int _GeneralLedgerAccountTypePK;
		/// <summary>
		/// Code is a nullable NVarChar(100) column, so a type row may have no code.
		/// </summary>
		private string _Code;
		private string _Description;
		private Binary _LastAccess;
		private EntitySet<GeneralLedgerAccount> _GeneralLedgerAccounts;

		public GeneralLedgerAccountType()
		{
			// The callbacks make adding an account to GeneralLedgerAccounts set its
			// GeneralLedgerAccountType to this type, and removing it clears that reference.
			_GeneralLedgerAccounts = new EntitySet<GeneralLedgerAccount>(new Action<GeneralLedgerAccount>(attach_GeneralLedgerAccounts), new Action<GeneralLedgerAccount>(detach_GeneralLedgerAccounts));
		}

		/// <summary>
		/// The database assigns the key, and AutoSync.OnInsert copies it back after the insert; a
		/// new type holds 0 until then.
		/// </summary>
		[Column(Storage = "_GeneralLedgerAccountTypePK", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true, UpdateCheck = UpdateCheck.Never)]
		public int GeneralLedgerAccountTypePK
		{
			get { return _GeneralLedgerAccountTypePK; }
			// Nothing is raised when the value is unchanged; Changing is raised before the write
			// and Changed after it.
			set { if (_GeneralLedgerAccountTypePK != value) { SendPropertyChanging(); _GeneralLedgerAccountTypePK = value; SendPropertyChanged("GeneralLedgerAccountTypePK"); } }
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
		/// This rowversion is the only concurrency check, because every other column says
		/// UpdateCheck.Never. AutoSync.Always refreshes it after each insert and update, and a
		/// stale value raises a ChangeConflictException on submit.
		/// </summary>
		[Column(Storage = "_LastAccess", AutoSync = AutoSync.Always, DbType = "rowversion", IsDbGenerated = true, IsVersion = true, UpdateCheck = UpdateCheck.Never)]
		public Binary LastAccess
		{
			get { return _LastAccess; }
			set { if (_LastAccess != value) { SendPropertyChanging(); _LastAccess = value; SendPropertyChanged("LastAccess"); } }
		}

		[Association(Name = "GeneralLedgerAccountType_GeneralLedgerAccount", Storage = "_GeneralLedgerAccounts", ThisKey = "GeneralLedgerAccountTypePK", OtherKey = "GeneralLedgerAccountTypeFK")]
		public EntitySet<GeneralLedgerAccount> GeneralLedgerAccounts
		{
			get { return _GeneralLedgerAccounts; }
			// Assign replaces the contents of the existing set, running attach or detach for each
			// account it adds or removes.
			set { _GeneralLedgerAccounts.Assign(value); }
		}

		public event PropertyChangingEventHandler PropertyChanging;
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Being virtual, a derived class may change how a change is announced; the null check
		/// skips the raise when nothing is subscribed.
		/// </summary>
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

		private void attach_GeneralLedgerAccounts(GeneralLedgerAccount entity)
		{
			SendPropertyChanging();
			entity.GeneralLedgerAccountType = this;
		}

		private void detach_GeneralLedgerAccounts(GeneralLedgerAccount entity)
		{
			SendPropertyChanging();
			entity.GeneralLedgerAccountType = null;
		}

		/// <summary>
		/// Maps BusinessEntityBase's Id onto GeneralLedgerAccountTypePK, so reading or setting Id
		/// behaves exactly like the key property.
		/// </summary>
		public override int Id
		{
			get { return GeneralLedgerAccountTypePK; }
			set { GeneralLedgerAccountTypePK = value; }
		}
	}
}
