/*
 * Maps one line of dbo.ItemInventoryWorkSheetItem: an item on a count worksheet with its physical
 * count and on-hand quantity, a location number and text, stock length and width, last and
 * standard cost, a comment and a postable flag. The line keeps its own description, part number
 * and revision text, and assigning Item doesn't fill them. Three references, Item,
 * ItemInventoryWorkSheet and Party, each own one key column. Assigning a reference moves this line
 * between the old and new owner's ItemInventoryWorkSheetItems collections. Every column property
 * notifies before and after a real change for DataContext tracking, and only LastAccess is
 * compared for concurrency.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace Lorrania.BusinessObjects
{
    [Table(Name = "dbo.ItemInventoryWorkSheetItem")]
    public class ItemInventoryWorkSheetItem : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// Shared by all rows: SendPropertyChanging always passes an empty property name, so no new
        /// args object is built per change.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private int _ItemInventoryWorkSheetItemPK;

        private int? _ItemInventoryWorkSheetFK;

        private int? _ItemFK;

        /// <summary>
        /// A plain location number with no reference object managing it, so it can be set at any
        /// time like any value column; its text lives separately in
        /// ItemInventoryLocationDescription.
        /// </summary>
        private int? _ItemInventoryLocation;

        private int? _PartyFK;

        private string _Description;

        private string _PartNumber;

        private string _Revision;

        private string _ItemInventoryLocationDescription;

        private decimal? _PhysicalCount;

        private decimal? _QuantityOnHand;

        private decimal? _StockLength;

        private decimal? _StockWidth;

        private decimal? _LastCost;

        private decimal? _StandardCost;

        private string _Comment;

        private bool? _IsPostable;

        private Binary _LastAccess;

        /// <summary>
        /// There is one EntityRef per foreign key. Once a reference is loaded or assigned, it
        /// decides whether its key column may still be set directly.
        /// </summary>
        private EntityRef<Item> _Item;

        private EntityRef<ItemInventoryWorkSheet> _ItemInventoryWorkSheet;

        private EntityRef<Party> _Party;

        /// <summary>
        /// All three references start unloaded and unassigned, so the key columns can be set
        /// directly on a new line.
        /// </summary>
        public ItemInventoryWorkSheetItem()
        {
            this._Item = default(EntityRef<Item>);
            this._ItemInventoryWorkSheet = default(EntityRef<ItemInventoryWorkSheet>);
            this._Party = default(EntityRef<Party>);
        }

        /// <summary>
        /// IDENTITY key: it is 0 until insert and is read back afterwards because of
        /// AutoSync.OnInsert.
        /// </summary>
        [Column(Storage = "_ItemInventoryWorkSheetItemPK", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true, UpdateCheck = UpdateCheck.Never)]
        public int ItemInventoryWorkSheetItemPK
        {
            get
            {
                return this._ItemInventoryWorkSheetItemPK;
            }

            set
            {
                if ((this._ItemInventoryWorkSheetItemPK != value))
                {
                    this.SendPropertyChanging();
                    this._ItemInventoryWorkSheetItemPK = value;
                    this.SendPropertyChanged("ItemInventoryWorkSheetItemPK");
                }
            }
        }

        [Column(Storage = "_ItemInventoryWorkSheetFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
        public int? ItemInventoryWorkSheetFK
        {
            get
            {
                return this._ItemInventoryWorkSheetFK;
            }

            set
            {
                if ((this._ItemInventoryWorkSheetFK != value))
                {
                    // After the worksheet reference is loaded or assigned, this throws; change the
                    // worksheet through ItemInventoryWorkSheet so key and reference stay in step.
                    if (this._ItemInventoryWorkSheet.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._ItemInventoryWorkSheetFK = value;
                    this.SendPropertyChanged("ItemInventoryWorkSheetFK");
                }
            }
        }

        [Column(Storage = "_ItemFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
        public int? ItemFK
        {
            get
            {
                return this._ItemFK;
            }

            set
            {
                if ((this._ItemFK != value))
                {
                    // Same rule for ItemFK: once Item is loaded or assigned, change the item
                    // through Item.
                    if (this._Item.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._ItemFK = value;
                    this.SendPropertyChanged("ItemFK");
                }
            }
        }

        [Column(Storage = "_ItemInventoryLocation", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
        public int? ItemInventoryLocation
        {
            get
            {
                return this._ItemInventoryLocation;
            }

            set
            {
                if ((this._ItemInventoryLocation != value))
                {
                    this.SendPropertyChanging();
                    this._ItemInventoryLocation = value;
                    this.SendPropertyChanged("ItemInventoryLocation");
                }
            }
        }

        [Column(Storage = "_PartyFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
        public int? PartyFK
        {
            get
            {
                return this._PartyFK;
            }

            set
            {
                if ((this._PartyFK != value))
                {
                    // Same rule for PartyFK, which changes through Party once that reference is
                    // loaded or assigned.
                    if (this._Party.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._PartyFK = value;
                    this.SendPropertyChanged("PartyFK");
                }
            }
        }

        /// <summary>
        /// NVarChar(100); the setter doesn't check length, so the only limit is the database
        /// column's.
        /// </summary>
        [Column(Storage = "_Description", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
        public string Description
        {
            get
            {
                return this._Description;
            }

            set
            {
                // String != compares text, so assigning equal text raises nothing, while "abc"
                // over "ABC" counts as a change.
                if ((this._Description != value))
                {
                    this.SendPropertyChanging();
                    this._Description = value;
                    this.SendPropertyChanged("Description");
                }
            }
        }

        [Column(Storage = "_PartNumber", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
        public string PartNumber
        {
            get
            {
                return this._PartNumber;
            }

            set
            {
                if ((this._PartNumber != value))
                {
                    this.SendPropertyChanging();
                    this._PartNumber = value;
                    this.SendPropertyChanged("PartNumber");
                }
            }
        }

        /// <summary>
        /// NVarChar(20), a shorter limit than Description and PartNumber.
        /// </summary>
        [Column(Storage = "_Revision", DbType = "NVarChar(20)", UpdateCheck = UpdateCheck.Never)]
        public string Revision
        {
            get
            {
                return this._Revision;
            }

            set
            {
                if ((this._Revision != value))
                {
                    this.SendPropertyChanging();
                    this._Revision = value;
                    this.SendPropertyChanged("Revision");
                }
            }
        }

        /// <summary>
        /// The column is NOT NULL, but the setter accepts null, so a new line needs this set before
        /// submit or its insert fails.
        /// </summary>
        [Column(Storage = "_ItemInventoryLocationDescription", DbType = "NVarChar(100) NOT NULL", CanBeNull = false, UpdateCheck = UpdateCheck.Never)]
        public string ItemInventoryLocationDescription
        {
            get
            {
                return this._ItemInventoryLocationDescription;
            }

            set
            {
                if ((this._ItemInventoryLocationDescription != value))
                {
                    this.SendPropertyChanging();
                    this._ItemInventoryLocationDescription = value;
                    this.SendPropertyChanged("ItemInventoryLocationDescription");
                }
            }
        }

        /// <summary>
        /// Decimal(15,3) allows up to 12 digits before the point and 3 after, so a count like
        /// 1234.5678 can't be stored with all its places.
        /// </summary>
        [Column(Storage = "_PhysicalCount", DbType = "Decimal(15,3)", UpdateCheck = UpdateCheck.Never)]
        public decimal? PhysicalCount
        {
            get
            {
                return this._PhysicalCount;
            }

            set
            {
                // Decimal equality ignores scale: assigning 5.000 over 5 raises no events.
                if ((this._PhysicalCount != value))
                {
                    this.SendPropertyChanging();
                    this._PhysicalCount = value;
                    this.SendPropertyChanged("PhysicalCount");
                }
            }
        }

        /// <summary>
        /// Uses the same Decimal(15,3) as PhysicalCount, so the two hold values of matching
        /// precision; no difference between them is computed in this class.
        /// </summary>
        [Column(Storage = "_QuantityOnHand", DbType = "Decimal(15,3)", UpdateCheck = UpdateCheck.Never)]
        public decimal? QuantityOnHand
        {
            get
            {
                return this._QuantityOnHand;
            }

            set
            {
                if ((this._QuantityOnHand != value))
                {
                    this.SendPropertyChanging();
                    this._QuantityOnHand = value;
                    this.SendPropertyChanged("QuantityOnHand");
                }
            }
        }

        /// <summary>
        /// Decimal(15,5) allows up to 10 digits before the point and 5 after; StockWidth uses the
        /// same precision.
        /// </summary>
        [Column(Storage = "_StockLength", DbType = "Decimal(15,5)", UpdateCheck = UpdateCheck.Never)]
        public decimal? StockLength
        {
            get
            {
                return this._StockLength;
            }

            set
            {
                if ((this._StockLength != value))
                {
                    this.SendPropertyChanging();
                    this._StockLength = value;
                    this.SendPropertyChanged("StockLength");
                }
            }
        }

        [Column(Storage = "_StockWidth", DbType = "Decimal(15,5)", UpdateCheck = UpdateCheck.Never)]
        public decimal? StockWidth
        {
            get
            {
                return this._StockWidth;
            }

            set
            {
                if ((this._StockWidth != value))
                {
                    this.SendPropertyChanging();
                    this._StockWidth = value;
                    this.SendPropertyChanged("StockWidth");
                }
            }
        }

        /// <summary>
        /// Decimal(17,5) allows up to 12 digits before the point and 5 after; StandardCost uses the
        /// same precision.
        /// </summary>
        [Column(Storage = "_LastCost", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
        public decimal? LastCost
        {
            get
            {
                return this._LastCost;
            }

            set
            {
                if ((this._LastCost != value))
                {
                    this.SendPropertyChanging();
                    this._LastCost = value;
                    this.SendPropertyChanged("LastCost");
                }
            }
        }

        [Column(Storage = "_StandardCost", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
        public decimal? StandardCost
        {
            get
            {
                return this._StandardCost;
            }

            set
            {
                if ((this._StandardCost != value))
                {
                    this.SendPropertyChanging();
                    this._StandardCost = value;
                    this.SendPropertyChanged("StandardCost");
                }
            }
        }

        /// <summary>
        /// NVarChar(MAX), so unlike the other text columns there is no fixed length.
        /// </summary>
        [Column(Storage = "_Comment", DbType = "NVarChar(MAX)", UpdateCheck = UpdateCheck.Never)]
        public string Comment
        {
            get
            {
                return this._Comment;
            }

            set
            {
                if ((this._Comment != value))
                {
                    this.SendPropertyChanging();
                    this._Comment = value;
                    this.SendPropertyChanged("Comment");
                }
            }
        }

        /// <summary>
        /// Nullable Bit, so a line holds one of three states: null, true or false. This class never
        /// sets it itself.
        /// </summary>
        [Column(Storage = "_IsPostable", DbType = "Bit", UpdateCheck = UpdateCheck.Never)]
        public bool? IsPostable
        {
            get
            {
                return this._IsPostable;
            }

            set
            {
                if ((this._IsPostable != value))
                {
                    this.SendPropertyChanging();
                    this._IsPostable = value;
                    this.SendPropertyChanged("IsPostable");
                }
            }
        }

        /// <summary>
        /// Rowversion refreshed after every insert and update because of AutoSync.Always; it is the
        /// only column compared on submit.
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
        /// Joins ItemFK to Item.ItemPK with no delete rule declared, unlike the worksheet link.
        /// </summary>
        [Association(Name = "Item_ItemInventoryWorkSheetItem", Storage = "_Item", ThisKey = "ItemFK", OtherKey = "ItemPK", IsForeignKey = true)]
        public Item Item
        {
            get
            {
                return this._Item.Entity;
            }

            set
            {
                Item previousValue = this._Item.Entity;
                // Runs on a real change, and also on the first assignment even of null. Example:
                // setting null on a fresh line marks the reference assigned and sets ItemFK to
                // null, after which ItemFK can't be set directly.
                if (((previousValue != value)
                            || (this._Item.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        // The reference is cleared first, so if removing from the old item's
                        // collection calls back into this setter with null, the guard finds no
                        // change and stops.
                        this._Item.Entity = null;
                        previousValue.ItemInventoryWorkSheetItems.Remove(this);
                    }
                    this._Item.Entity = value;
                    if ((value != null))
                    {
                        value.ItemInventoryWorkSheetItems.Add(this);
                        // Writes the field, because the ItemFK setter would throw now that the
                        // reference is assigned; only the Item change event is raised.
                        this._ItemFK = value.ItemPK;
                    }
                    else
                    {
                        this._ItemFK = default(Nullable<int>);
                    }

                    this.SendPropertyChanged("Item");
                }
            }
        }

        /// <summary>
        /// Joins ItemInventoryWorkSheetFK to ItemInventoryWorkSheetPK and declares a CASCADE delete
        /// rule for this relation.
        /// </summary>
        [Association(Name = "ItemInventoryWorkSheet_ItemInventoryWorkSheetItem", Storage = "_ItemInventoryWorkSheet", ThisKey = "ItemInventoryWorkSheetFK", OtherKey = "ItemInventoryWorkSheetPK", IsForeignKey = true, DeleteRule = "CASCADE")]
        public ItemInventoryWorkSheet ItemInventoryWorkSheet
        {
            get
            {
                return this._ItemInventoryWorkSheet.Entity;
            }

            set
            {
                ItemInventoryWorkSheet previousValue = this._ItemInventoryWorkSheet.Entity;
                if (((previousValue != value)
                            || (this._ItemInventoryWorkSheet.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._ItemInventoryWorkSheet.Entity = null;
                        previousValue.ItemInventoryWorkSheetItems.Remove(this);
                    }
                    this._ItemInventoryWorkSheet.Entity = value;
                    if ((value != null))
                    {
                        value.ItemInventoryWorkSheetItems.Add(this);
                        // Copies the worksheet's key as it is at this moment, bypassing the
                        // throwing ItemInventoryWorkSheetFK setter.
                        this._ItemInventoryWorkSheetFK = value.ItemInventoryWorkSheetPK;
                    }
                    else
                    {
                        this._ItemInventoryWorkSheetFK = default(Nullable<int>);
                    }

                    this.SendPropertyChanged("ItemInventoryWorkSheet");
                }
            }
        }

        /// <summary>
        /// Joins PartyFK to PartyPK with no delete rule declared; Party's collection has the same
        /// name as Item's and the worksheet's, but each belongs to a different owner.
        /// </summary>
        [Association(Name = "Party_ItemInventoryWorkSheetItem", Storage = "_Party", ThisKey = "PartyFK", OtherKey = "PartyPK", IsForeignKey = true)]
        public Party Party
        {
            get
            {
                return this._Party.Entity;
            }

            set
            {
                Party previousValue = this._Party.Entity;
                if (((previousValue != value)
                            || (this._Party.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._Party.Entity = null;
                        previousValue.ItemInventoryWorkSheetItems.Remove(this);
                    }
                    this._Party.Entity = value;
                    if ((value != null))
                    {
                        value.ItemInventoryWorkSheetItems.Add(this);
                        // Copies PartyPK straight into the field, for the same reason as ItemFK
                        // above.
                        this._PartyFK = value.PartyPK;
                    }
                    else
                    {
                        this._PartyFK = default(Nullable<int>);
                    }

                    this.SendPropertyChanged("Party");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raised before the field is written; a DataContext tracking this row uses it to copy the
        /// original values, so every setter calls it ahead of the assignment.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// Builds new args named after the property; association setters pass the reference name,
        /// such as "Party", not the key column's name.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Reads and writes the backing field directly, so setting Id raises no PropertyChanging or
        /// PropertyChanged events, unlike setting ItemInventoryWorkSheetItemPK.
        /// </summary>
        public override Int32 Id { get { return _ItemInventoryWorkSheetItemPK; } set { _ItemInventoryWorkSheetItemPK = value; } }
    }
}
