/*
 * Maps rows of dbo.ItemSubstitution for LINQ to SQL in the style of the other entities: identity key,
 * notifying setters, rowversion LastAccess and the associations that the other entities declare
 * towards it.
 */
namespace Lorrania.BusinessObjects
{
	using System;
	using System.ComponentModel;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;

	[Table(Name = "dbo.ItemSubstitution")]
	public partial class ItemSubstitution : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Same shared, nameless changing args as the other entities, reused by every
		/// SendPropertyChanging call.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _ItemSubstitutionPK;
		private int? _ItemFK;
		private int? _SubstituteItemFK;
		private Binary _LastAccess;
		/// <summary>
		/// Two references into the same Item table: _Item follows ItemFK and _Item1 follows
		/// SubstituteItemFK.
		/// </summary>
		private EntityRef<Item> _Item;
		private EntityRef<Item> _Item1;

		public ItemSubstitution()
		{
			// A default EntityRef holds no entity and counts as neither loaded nor assigned, which
			// the key setters and association setters below test.
			_Item = default(EntityRef<Item>);
			_Item1 = default(EntityRef<Item>);
		}

		[Column(Storage = "_ItemSubstitutionPK", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true, UpdateCheck = UpdateCheck.Never)]
		public int ItemSubstitutionPK
		{
			get { return _ItemSubstitutionPK; }
			set { if (_ItemSubstitutionPK != value) { SendPropertyChanging(); _ItemSubstitutionPK = value; SendPropertyChanged("ItemSubstitutionPK"); } }
		}

		[Column(Storage = "_ItemFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? ItemFK
		{
			get { return _ItemFK; }
			// Once Item has been loaded or assigned, changing ItemFK throws
			// ForeignKeyReferenceAlreadyHasValueException, so the key and the reference can't
			// drift apart. Set Item instead, which writes the key itself. Setting the same value
			// returns before the check.
			set { if (_ItemFK != value) { if (_Item.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _ItemFK = value; SendPropertyChanged("ItemFK"); } }
		}

		[Column(Storage = "_SubstituteItemFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? SubstituteItemFK
		{
			get { return _SubstituteItemFK; }
			set { if (_SubstituteItemFK != value) { if (_Item1.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _SubstituteItemFK = value; SendPropertyChanged("SubstituteItemFK"); } }
		}

		[Column(Storage = "_LastAccess", AutoSync = AutoSync.Always, DbType = "rowversion", IsDbGenerated = true, IsVersion = true, UpdateCheck = UpdateCheck.Never)]
		public Binary LastAccess
		{
			get { return _LastAccess; }
			set { if (_LastAccess != value) { SendPropertyChanging(); _LastAccess = value; SendPropertyChanged("LastAccess"); } }
		}

		/// <summary>
		/// This is the child side of the link: ItemFK here matches ItemPK on Item.
		/// </summary>
		[Association(Name = "Item_ItemSubstitution", Storage = "_Item", ThisKey = "ItemFK", OtherKey = "ItemPK", IsForeignKey = true)]
		public Item Item
		{
			get { return _Item.Entity; }
			set
			{
				Item previousValue = _Item.Entity;
				// The second condition lets the first assignment through even when it equals the
				// current null, so assigning null to a never-touched reference still marks it
				// assigned and clears ItemFK.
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
						// The key is copied from the Item at the time of the call and written to
						// the field directly, which skips the ItemFK setter and its exception.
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

		/// <summary>
		/// Same pattern as Item, but through SubstituteItemFK. Both associations point at Item, so
		/// one Item may be the main item in some rows and the substitute in others.
		/// </summary>
		[Association(Name = "Item_ItemSubstitution_Item1", Storage = "_Item1", ThisKey = "SubstituteItemFK", OtherKey = "ItemPK", IsForeignKey = true)]
		public Item Item1
		{
			get { return _Item1.Entity; }
			set
			{
				Item previousValue = _Item1.Entity;
				if (previousValue != value || _Item1.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						_Item1.Entity = null;
					}
					_Item1.Entity = value;
					if (value != null)
					{
						_SubstituteItemFK = value.ItemPK;
					}
					else
					{
						_SubstituteItemFK = default(int?);
					}
					SendPropertyChanged("Item1");
				}
			}
		}

		/// <summary>
		/// MainItem and SubstituteItem only forward to Item and Item1, so their events report
		/// "Item" or "Item1", never the alias names.
		/// </summary>
		public Item MainItem
		{
			get { return Item; }
			set { Item = value; }
		}

		public Item SubstituteItem
		{
			get { return Item1; }
			set { Item1 = value; }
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
		/// Another alias, this one for SubstituteItemFK; the same exception applies once Item1 is
		/// loaded or assigned.
		/// </summary>
		public int? SubstituteFK
		{
			get { return SubstituteItemFK; }
			set { SubstituteItemFK = value; }
		}

		/// <summary>
		/// Id maps the base type's Id onto ItemSubstitutionPK through its notifying setter.
		/// </summary>
		public override int Id
		{
			get { return ItemSubstitutionPK; }
			set { ItemSubstitutionPK = value; }
		}
	}
}
