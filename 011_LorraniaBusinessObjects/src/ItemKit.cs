/*
 * Maps one row of dbo.ItemKit, which links a kit item to one of its component items with a
 * quantity, cost, price and two nullable flags. Each column property raises PropertyChanging
 * before a real change and PropertyChanged after it, so a LINQ to SQL DataContext can track edits.
 * The Item1/Kit and Item/Component references own the KitFK and ComponentFK keys. Once a reference
 * is loaded or assigned, its key can change only through that reference, and assigning it also
 * moves this row between the old and new item's ItemKits1 or ItemKits collection. Only the
 * LastAccess rowversion is compared for concurrency.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace Lorrania.BusinessObjects
{
    [Table(Name = "dbo.ItemKit")]
    public class ItemKit : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// One shared instance serves every change: SendPropertyChanging always passes an empty
        /// property name, so no allocation is needed per change.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private int _ItemKitPK;

        private int? _KitFK;

        private int? _ComponentFK;

        private decimal? _ComponentQuantity;

        private decimal? _ComponentCost;

        private decimal? _ComponentPrice;

        private bool? _ComponentOptional;

        private bool? _ComponentSubstitutable;

        /// <summary>
        /// Rowversion kept by the server; every other column is UpdateCheck.Never, so this is the
        /// only value compared when an update or delete is submitted.
        /// </summary>
        private Binary _LastAccess;

        /// <summary>
        /// _Item holds the component item, joined on ComponentFK, and _Item1 holds the kit item,
        /// joined on KitFK; the Association attributes below, not the field names, say which is
        /// which.
        /// </summary>
        private EntityRef<Item> _Item;

        private EntityRef<Item> _Item1;

        /// <summary>
        /// default(EntityRef&lt;Item&gt;) leaves both references unloaded and unassigned, so KitFK
        /// and ComponentFK can be set directly until a reference is loaded or assigned.
        /// </summary>
        public ItemKit()
        {
            this._Item = default(EntityRef<Item>);
            this._Item1 = default(EntityRef<Item>);
        }

        /// <summary>
        /// IDENTITY key: it is 0 on a new object until the row is inserted, then read back because
        /// of AutoSync.OnInsert.
        /// </summary>
        [Column(Storage = "_ItemKitPK", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true, UpdateCheck = UpdateCheck.Never)]
        public int ItemKitPK
        {
            get
            {
                return this._ItemKitPK;
            }

            set
            {
                // The equality guard means assigning the current value raises no events and leaves
                // the row unchanged for tracking.
                if ((this._ItemKitPK != value))
                {
                    this.SendPropertyChanging();
                    this._ItemKitPK = value;
                    this.SendPropertyChanged("ItemKitPK");
                }
            }
        }

        [Column(Storage = "_KitFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
        public int? KitFK
        {
            get
            {
                return this._KitFK;
            }

            set
            {
                if ((this._KitFK != value))
                {
                    // Once the kit reference is loaded or assigned, setting KitFK directly throws,
                    // so key and reference can't disagree; change the kit through Item1 or Kit
                    // instead.
                    if (this._Item1.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._KitFK = value;
                    this.SendPropertyChanged("KitFK");
                }
            }
        }

        [Column(Storage = "_ComponentFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
        public int? ComponentFK
        {
            get
            {
                return this._ComponentFK;
            }

            set
            {
                if ((this._ComponentFK != value))
                {
                    // Same rule for the component side: after Item is loaded or assigned, change
                    // the component through Item or Component.
                    if (this._Item.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._ComponentFK = value;
                    this.SendPropertyChanged("ComponentFK");
                }
            }
        }

        /// <summary>
        /// Decimal(18,5) allows up to 13 digits before the point and 5 after.
        /// </summary>
        [Column(Storage = "_ComponentQuantity", DbType = "Decimal(18,5)", UpdateCheck = UpdateCheck.Never)]
        public decimal? ComponentQuantity
        {
            get
            {
                return this._ComponentQuantity;
            }

            set
            {
                // Decimal equality ignores scale, so assigning 2.50 over 2.5 counts as no change:
                // no events fire and the stored 2.5 keeps its scale.
                if ((this._ComponentQuantity != value))
                {
                    this.SendPropertyChanging();
                    this._ComponentQuantity = value;
                    this.SendPropertyChanged("ComponentQuantity");
                }
            }
        }

        [Column(Storage = "_ComponentCost", DbType = "Decimal(18,5)", UpdateCheck = UpdateCheck.Never)]
        public decimal? ComponentCost
        {
            get
            {
                return this._ComponentCost;
            }

            set
            {
                if ((this._ComponentCost != value))
                {
                    this.SendPropertyChanging();
                    this._ComponentCost = value;
                    this.SendPropertyChanged("ComponentCost");
                }
            }
        }

        [Column(Storage = "_ComponentPrice", DbType = "Decimal(18,5)", UpdateCheck = UpdateCheck.Never)]
        public decimal? ComponentPrice
        {
            get
            {
                return this._ComponentPrice;
            }

            set
            {
                if ((this._ComponentPrice != value))
                {
                    this.SendPropertyChanging();
                    this._ComponentPrice = value;
                    this.SendPropertyChanged("ComponentPrice");
                }
            }
        }

        [Column(Storage = "_ComponentOptional", DbType = "Bit", UpdateCheck = UpdateCheck.Never)]
        public bool? ComponentOptional
        {
            get
            {
                return this._ComponentOptional;
            }

            set
            {
                if ((this._ComponentOptional != value))
                {
                    this.SendPropertyChanging();
                    this._ComponentOptional = value;
                    this.SendPropertyChanged("ComponentOptional");
                }
            }
        }

        [Column(Storage = "_ComponentSubstitutable", DbType = "Bit", UpdateCheck = UpdateCheck.Never)]
        public bool? ComponentSubstitutable
        {
            get
            {
                return this._ComponentSubstitutable;
            }

            set
            {
                if ((this._ComponentSubstitutable != value))
                {
                    this.SendPropertyChanging();
                    this._ComponentSubstitutable = value;
                    this.SendPropertyChanged("ComponentSubstitutable");
                }
            }
        }

        /// <summary>
        /// AutoSync.Always reads the new rowversion back after each insert and update; a stale
        /// value here makes the next submit fail its concurrency check.
        /// </summary>
        [Column(Storage = "_LastAccess", AutoSync = AutoSync.Always, DbType = "rowversion", IsDbGenerated = true, IsVersion = true, UpdateCheck = UpdateCheck.Never)]
        public Binary LastAccess
        {
            get
            {
                return this._LastAccess;
            }

            set
            {
                if ((this._LastAccess != value))
                {
                    this.SendPropertyChanging();
                    this._LastAccess = value;
                    this.SendPropertyChanged("LastAccess");
                }
            }
        }

        /// <summary>
        /// Component side: ComponentFK is joined to Item.ItemPK, and unlike the kit link no delete
        /// rule is declared.
        /// </summary>
        [Association(Name = "Item_ItemKit", Storage = "_Item", ThisKey = "ComponentFK", OtherKey = "ItemPK", IsForeignKey = true)]
        public Item Item
        {
            get
            {
                return this._Item.Entity;
            }

            set
            {
                Item previousValue = this._Item.Entity;
                // Runs on a real change and also on the first assignment, even of null. Example:
                // setting null on a fresh row still marks the reference assigned and sets
                // ComponentFK to null, after which ComponentFK itself can't be set.
                if (((previousValue != value)
                            || (this._Item.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        // The reference is cleared before the removal, so if removing from the old
                        // item's collection calls back into this setter with null, the guard sees
                        // no change and stops.
                        this._Item.Entity = null;
                        previousValue.ItemKits.Remove(this);
                    }
                    this._Item.Entity = value;
                    if ((value != null))
                    {
                        value.ItemKits.Add(this);
                        // Writes the field rather than ComponentFK, whose setter would now throw;
                        // only the Item change event is raised, not one for ComponentFK.
                        this._ComponentFK = value.ItemPK;
                    }
                    else
                    {
                        this._ComponentFK = default(Nullable<int>);
                    }

                    this.SendPropertyChanged("Item");
                }
            }
        }

        /// <summary>
        /// Kit side: KitFK is joined to Item.ItemPK, and a CASCADE delete rule is declared for this
        /// relation.
        /// </summary>
        [Association(Name = "Item_ItemKit1", Storage = "_Item1", ThisKey = "KitFK", OtherKey = "ItemPK", IsForeignKey = true, DeleteRule = "CASCADE")]
        public Item Item1
        {
            get
            {
                return this._Item1.Entity;
            }

            set
            {
                Item previousValue = this._Item1.Entity;
                if (((previousValue != value)
                            || (this._Item1.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._Item1.Entity = null;
                        // Kit links are kept in the item's ItemKits1 collection and component
                        // links in ItemKits, so each row is filed under the side it belongs to.
                        previousValue.ItemKits1.Remove(this);
                    }
                    this._Item1.Entity = value;
                    if ((value != null))
                    {
                        value.ItemKits1.Add(this);
                        // Copies value.ItemPK as it is at this moment, bypassing the throwing
                        // KitFK setter.
                        this._KitFK = value.ItemPK;
                    }
                    else
                    {
                        this._KitFK = default(Nullable<int>);
                    }

                    this.SendPropertyChanged("Item1");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Maps the base Id onto the identity key through its property, so setting Id raises the
        /// same events as setting ItemKitPK.
        /// </summary>
        public override Int32 Id { get { return ItemKitPK; } set { ItemKitPK = value; } }

        /// <summary>
        /// Kit and Component are aliases for Item1 and Item; setting them runs the same association
        /// logic.
        /// </summary>
        public Item Kit { get { return Item1; } set { Item1 = value; } }

        public Item Component { get { return Item; } set { Item = value; } }
    }
}
