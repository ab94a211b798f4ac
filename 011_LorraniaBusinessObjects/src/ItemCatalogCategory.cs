/*
 * Maps rows of dbo.ItemCatalogCategory for LINQ to SQL in the style of the other entities: identity key,
 * notifying setters, rowversion LastAccess and the associations that the other entities declare
 * towards it.
 */
namespace Lorrania.BusinessObjects
{
	using System;
	using System.ComponentModel;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;

	[Table(Name = "dbo.ItemCatalogCategory")]
	public partial class ItemCatalogCategory : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One instance is shared by every SendPropertyChanging call in this class, and its empty
		/// property name tells listeners that the entity as a whole is about to change rather than
		/// one named column.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		/// <summary>
		/// This holds the identity key, which stays 0 on a new object until the row is inserted and
		/// AutoSync.OnInsert copies the server-generated value back.
		/// </summary>
		private int _ItemCatalogCategoryPK;
		/// <summary>
		/// These raw foreign keys can be set directly only while the matching EntityRef has neither
		/// loaded nor been assigned an entity; after that their setters throw
		/// ForeignKeyReferenceAlreadyHasValueException, and the association setters maintain them
		/// instead.
		/// </summary>
		private int? _CatalogCategoryFK;
		private int? _ItemFK;
		/// <summary>
		/// The server writes this rowversion. IsVersion makes it the concurrency token, so every
		/// other column is declared with UpdateCheck.Never.
		/// </summary>
		private Binary _LastAccess;
		private EntityRef<CatalogCategory> _CatalogCategory;
		private EntityRef<Item> _Item;

		public ItemCatalogCategory()
		{
			// A default EntityRef reports no loaded or assigned value, which keeps both FK setters
			// usable until an association is touched.
			_CatalogCategory = default(EntityRef<CatalogCategory>);
			_Item = default(EntityRef<Item>);
		}

		[Column(Storage = "_ItemCatalogCategoryPK", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true, UpdateCheck = UpdateCheck.Never)]
		public int ItemCatalogCategoryPK
		{
			get { return _ItemCatalogCategoryPK; }
			set { if (_ItemCatalogCategoryPK != value) { SendPropertyChanging(); _ItemCatalogCategoryPK = value; SendPropertyChanged("ItemCatalogCategoryPK"); } }
		}

		[Column(Storage = "_CatalogCategoryFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? CatalogCategoryFK
		{
			get { return _CatalogCategoryFK; }
			set { if (_CatalogCategoryFK != value) { if (_CatalogCategory.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _CatalogCategoryFK = value; SendPropertyChanged("CatalogCategoryFK"); } }
		}

		[Column(Storage = "_ItemFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? ItemFK
		{
			get { return _ItemFK; }
			set { if (_ItemFK != value) { if (_Item.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _ItemFK = value; SendPropertyChanged("ItemFK"); } }
		}

		[Column(Storage = "_LastAccess", AutoSync = AutoSync.Always, DbType = "rowversion", IsDbGenerated = true, IsVersion = true, UpdateCheck = UpdateCheck.Never)]
		public Binary LastAccess
		{
			get { return _LastAccess; }
			set { if (_LastAccess != value) { SendPropertyChanging(); _LastAccess = value; SendPropertyChanged("LastAccess"); } }
		}

		[Association(Name = "CatalogCategory_ItemCatalogCategory", Storage = "_CatalogCategory", ThisKey = "CatalogCategoryFK", OtherKey = "CatalogCategoryPK", IsForeignKey = true)]
		public CatalogCategory CatalogCategory
		{
			get { return _CatalogCategory.Entity; }
			set
			{
				CatalogCategory previousValue = _CatalogCategory.Entity;
				// The second test lets the first assignment run even when both sides are null. For
				// example, setting null on a new row marks the reference as assigned and writes a
				// null FK, after which CatalogCategoryFK can no longer be set.
				if (previousValue != value || _CatalogCategory.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						// The reference is cleared before Remove, so if the removal calls back
						// into this setter, it finds nothing to change and returns.
						_CatalogCategory.Entity = null;
						previousValue.ItemCatalogCategories.Remove(this);
					}
					// The entity is stored before Add for the same reason: a callback that assigns
					// this same category back sees no change.
					_CatalogCategory.Entity = value;
					if (value != null)
					{
						value.ItemCatalogCategories.Add(this);
						// This writes the field rather than the property, because the property
						// would now throw. It copies the key as it stands: a category with PK 7
						// gives FK 7, and an unsaved identity row gives 0.
						_CatalogCategoryFK = value.CatalogCategoryPK;
					}
					else
					{
						_CatalogCategoryFK = default(int?);
					}
					SendPropertyChanged("CatalogCategory");
				}
			}
		}

		[Association(Name = "Item_ItemCatalogCategory", Storage = "_Item", ThisKey = "ItemFK", OtherKey = "ItemPK", IsForeignKey = true)]
		public Item Item
		{
			get { return _Item.Entity; }
			set
			{
				// This setter only swaps the reference and ItemFK and touches no collection on the
				// Item side.
				Item previousValue = _Item.Entity;
				if (previousValue != value || _Item.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						_Item.Entity = null;
					}
					_Item.Entity = value;
					if (value != null)
					{
						_ItemFK = value.ItemPK;
					}
					else
					{
						_ItemFK = default(int?);
					}
					SendPropertyChanged("Item");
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
		/// This maps the base class Id onto the identity key, and its setter goes through
		/// ItemCatalogCategoryPK so change events still fire.
		/// </summary>
		public override int Id
		{
			get { return ItemCatalogCategoryPK; }
			set { ItemCatalogCategoryPK = value; }
		}
	}
}
