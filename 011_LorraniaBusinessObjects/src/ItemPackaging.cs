/*
 * Maps rows of dbo.ItemPackaging for LINQ to SQL in the style of the other entities: identity key,
 * notifying setters, rowversion LastAccess and the associations that the other entities declare
 * towards it.
 */
namespace Lorrania.BusinessObjects
{
	using System;
	using System.ComponentModel;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;

	[Table(Name = "dbo.ItemPackaging")]
	public partial class ItemPackaging : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One PropertyChangingEventArgs with an empty property name is built once for the type and
		/// reused by every SendPropertyChanging call, so a changing notice never says which
		/// property is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		/// <summary>
		/// Each Column attribute below names one of these fields as its Storage, so LINQ to SQL
		/// fills the fields directly when it materializes a row, and no change events fire while
		/// loading.
		/// </summary>
		private int _ItemPackagingPK;
		private decimal? _Price;
		private decimal? _Weight;
		private string _Code;
		private string _Description;
		private string _Name;
		private string _PackageHeadName;
		private decimal? _Length;
		private decimal? _Width;
		private Binary _LastAccess;

		public ItemPackaging()
		{
		}

		/// <summary>
		/// The database assigns this identity value on insert, and AutoSync.OnInsert copies it back
		/// afterwards, so a new instance keeps its default 0 until changes are submitted.
		/// </summary>
		[Column(Storage = "_ItemPackagingPK", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true, UpdateCheck = UpdateCheck.Never)]
		public int ItemPackagingPK
		{
			get { return _ItemPackagingPK; }
			// Every setter follows the same order: compare, raise changing, write the field, then
			// raise changed with the property name. An equal value returns silently, and the
			// changing notice comes before the write so the change tracker can keep the old value.
			set { if (_ItemPackagingPK != value) { SendPropertyChanging(); _ItemPackagingPK = value; SendPropertyChanged("ItemPackagingPK"); } }
		}

		/// <summary>
		/// Decimal(17,5) keeps five places after the point and at most 12 before it (17 - 5).
		/// UpdateCheck.Never keeps this column out of the update's WHERE clause, which leaves
		/// conflict detection to LastAccess.
		/// </summary>
		[Column(Storage = "_Price", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? Price
		{
			get { return _Price; }
			// The lifted comparison treats null and 0 as different, so going from null to 0 raises
			// both events, while 1.0m and 1.00m compare equal and raise nothing.
			set { if (_Price != value) { SendPropertyChanging(); _Price = value; SendPropertyChanged("Price"); } }
		}

		[Column(Storage = "_Weight", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? Weight
		{
			get { return _Weight; }
			set { if (_Weight != value) { SendPropertyChanging(); _Weight = value; SendPropertyChanged("Weight"); } }
		}

		[Column(Storage = "_Code", DbType = "NVarChar(50)", UpdateCheck = UpdateCheck.Never)]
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

		[Column(Storage = "_Name", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string Name
		{
			get { return _Name; }
			set { if (_Name != value) { SendPropertyChanging(); _Name = value; SendPropertyChanged("Name"); } }
		}

		[Column(Storage = "_PackageHeadName", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string PackageHeadName
		{
			get { return _PackageHeadName; }
			set { if (_PackageHeadName != value) { SendPropertyChanging(); _PackageHeadName = value; SendPropertyChanged("PackageHeadName"); } }
		}

		[Column(Storage = "_Length", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? Length
		{
			get { return _Length; }
			set { if (_Length != value) { SendPropertyChanging(); _Length = value; SendPropertyChanged("Length"); } }
		}

		[Column(Storage = "_Width", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? Width
		{
			get { return _Width; }
			set { if (_Width != value) { SendPropertyChanging(); _Width = value; SendPropertyChanged("Width"); } }
		}

		/// <summary>
		/// As the version column, this rowversion is what LINQ to SQL checks in UPDATE and DELETE
		/// statements to detect a row changed elsewhere. AutoSync.Always reloads it after each
		/// insert and update.
		/// </summary>
		[Column(Storage = "_LastAccess", AutoSync = AutoSync.Always, DbType = "rowversion", IsDbGenerated = true, IsVersion = true, UpdateCheck = UpdateCheck.Never)]
		public Binary LastAccess
		{
			get { return _LastAccess; }
			set { if (_LastAccess != value) { SendPropertyChanging(); _LastAccess = value; SendPropertyChanged("LastAccess"); } }
		}

		public event PropertyChangingEventHandler PropertyChanging;
		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void SendPropertyChanging()
		{
			// The null check skips raising when nothing has subscribed.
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
		/// Id maps the base type's Id onto the key, so assigning Id runs the notifying key setter
		/// and raises its events.
		/// </summary>
		public override int Id
		{
			get { return ItemPackagingPK; }
			set { ItemPackagingPK = value; }
		}
	}
}
