/*
 * Maps one shipping-manifest line to the dbo.ManifestLine table through LINQ to SQL attributes and
 * keeps the line's object links and raw key values in step. Each scalar property setter compares
 * the new value with the stored one and, only when they differ, raises PropertyChanging, writes
 * the field, then raises PropertyChanged with the property's name. Each foreign key has both a
 * nullable int column and an EntityRef: setting the entity property updates the key and the
 * parent's ManifestLines collection, while setting the key directly is refused once the entity has
 * been loaded or assigned. The Id override from BusinessEntityBase reads and writes the identity
 * key.
 */
namespace Lorrania.BusinessObjects
{
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.Data;
    using System.Collections.Generic;
    using System.Linq.Expressions;
    using System.ComponentModel;
    using System;

    /// <summary>
    /// All columns use UpdateCheck.Never, so change detection on update relies on the LastAccess
    /// version column rather than on comparing each original value.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ManifestLine")]
    public class ManifestLine : BusinessEntityBase, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
    {
        
        /// <summary>
        /// One shared instance with an empty property name is passed on every PropertyChanging
        /// call, so no allocation happens per change and listeners are not told which property is
        /// about to change.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
        
        /// <summary>
        /// Filled by the database on insert; a new, unsaved line holds 0 here.
        /// </summary>
        private int _ManifestLinePK;
        
        /// <summary>
        /// Raw key values stored beside the matching EntityRef fields; the association setters
        /// below write these fields directly, so the two views stay consistent.
        /// </summary>
        private System.Nullable<int> _ManifestFK;
        
        private System.Nullable<int> _InvoiceLineFK;
        
        private System.Nullable<int> _ItemFK;
        
        private System.Nullable<int> _UnitOfMeasureSetFK;
        
        /// <summary>
        /// Decimal(15,5) keeps five digits after the point and at most ten before it, for example
        /// 1234567890.12345.
        /// </summary>
        private System.Nullable<decimal> _StockLength;
        
        private System.Nullable<decimal> _StockWidth;
        
        private System.Nullable<decimal> _PieceWeight;
        
        private System.Nullable<decimal> _Quantity;
        
        /// <summary>
        /// The NVarChar lengths appear only in the mapping; the setters do no length check, so an
        /// overlong value is held in memory until it reaches the database.
        /// </summary>
        private string _Revision;
        
        private string _PurchaseOrderNumber;
        
        private string _PartNumber;
        
        private string _CustomDescription;
        
        private string _Notes;
        
        private string _ShippingNotes;

        /// <summary>
        /// Row version read back from the database; it changes on every write to the row.
        /// </summary>
        private Binary _LastAccess;

        /// <summary>
        /// A default EntityRef holds no entity and reports HasLoadedOrAssignedValue as false until
        /// it is loaded or assigned.
        /// </summary>
        private EntityRef<InvoiceLine> _InvoiceLine;

        private EntityRef<Item> _Item;

        private EntityRef<Manifest> _Manifest;

        private EntityRef<UnitOfMeasureSet> _UnitOfMeasureSet;

        /// <summary>
        /// Each link starts with nothing loaded or assigned, which leaves the four key setters free
        /// to change until an association is set or loaded.
        /// </summary>
        public ManifestLine()
        {
            this._InvoiceLine = default(EntityRef<InvoiceLine>);
            this._Item = default(EntityRef<Item>);
            this._Manifest = default(EntityRef<Manifest>);
            this._UnitOfMeasureSet = default(EntityRef<UnitOfMeasureSet>);
        }

        /// <summary>
        /// IsDbGenerated with AutoSync.OnInsert means the identity value is read back into this
        /// property after an insert, and the key takes no part in update conflict checks.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ManifestLinePK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
        public int ManifestLinePK
        {
            get
            {
                return this._ManifestLinePK;
            }
            set
            {
                // Writing the value already held raises no events and marks nothing as changed.
                if ((this._ManifestLinePK != value))
                {
                    // Changing fires before the field is written and Changed after, so a change
                    // tracker can record the old state first.
                    this.SendPropertyChanging();
                    this._ManifestLinePK = value;
                    this.SendPropertyChanged("ManifestLinePK");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ManifestFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<int> ManifestFK
        {
            get
            {
                return this._ManifestFK;
            }
            set
            {
                // Nullable comparison treats null and a value as different, so 5 to null or null
                // to 5 proceeds, while null to null does nothing.
                if ((this._ManifestFK != value))
                {
                    // Once the Manifest link is loaded or assigned, changing the key alone would
                    // leave the key and the object disagreeing, so the setter throws; change the
                    // Manifest property instead.
                    if (this._Manifest.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._ManifestFK = value;
                    this.SendPropertyChanged("ManifestFK");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InvoiceLineFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<int> InvoiceLineFK
        {
            get
            {
                return this._InvoiceLineFK;
            }
            set
            {
                if ((this._InvoiceLineFK != value))
                {
                    // Same rule as ManifestFK: after InvoiceLine is loaded or assigned, only the
                    // InvoiceLine property may change this key.
                    if (this._InvoiceLine.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._InvoiceLineFK = value;
                    this.SendPropertyChanged("InvoiceLineFK");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ItemFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<int> ItemFK
        {
            get
            {
                return this._ItemFK;
            }
            set
            {
                if ((this._ItemFK != value))
                {
                    // After Item is loaded or assigned, assigning ItemFK throws; set Item instead.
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
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UnitOfMeasureSetFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<int> UnitOfMeasureSetFK
        {
            get
            {
                return this._UnitOfMeasureSetFK;
            }
            set
            {
                if ((this._UnitOfMeasureSetFK != value))
                {
                    // After UnitOfMeasureSet is loaded or assigned, assigning this key throws; set
                    // UnitOfMeasureSet instead.
                    if (this._UnitOfMeasureSet.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._UnitOfMeasureSetFK = value;
                    this.SendPropertyChanged("UnitOfMeasureSetFK");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StockLength", DbType="Decimal(15,5)", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<decimal> StockLength
        {
            get
            {
                return this._StockLength;
            }
            set
            {
                // Nullable decimal equality compares values, so 2.5 and 2.50 count as equal and
                // raise no events.
                if ((this._StockLength != value))
                {
                    this.SendPropertyChanging();
                    this._StockLength = value;
                    this.SendPropertyChanged("StockLength");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StockWidth", DbType="Decimal(15,5)", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<decimal> StockWidth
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
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PieceWeight", DbType="Decimal(15,5)", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<decimal> PieceWeight
        {
            get
            {
                return this._PieceWeight;
            }
            set
            {
                if ((this._PieceWeight != value))
                {
                    this.SendPropertyChanging();
                    this._PieceWeight = value;
                    this.SendPropertyChanged("PieceWeight");
                }
            }
        }
        
        /// <summary>
        /// Quantity is nullable; null means no quantity is recorded, which differs from 0.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Quantity", DbType="Decimal(15,5)", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<decimal> Quantity
        {
            get
            {
                return this._Quantity;
            }
            set
            {
                if ((this._Quantity != value))
                {
                    this.SendPropertyChanging();
                    this._Quantity = value;
                    this.SendPropertyChanged("Quantity");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Revision", DbType="NVarChar(20)", UpdateCheck=UpdateCheck.Never)]
        public string Revision
        {
            get
            {
                return this._Revision;
            }
            set
            {
                // String inequality compares text, not references, so assigning a new string with
                // the same characters raises no events.
                if ((this._Revision != value))
                {
                    this.SendPropertyChanging();
                    this._Revision = value;
                    this.SendPropertyChanged("Revision");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PurchaseOrderNumber", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
        public string PurchaseOrderNumber
        {
            get
            {
                return this._PurchaseOrderNumber;
            }
            set
            {
                if ((this._PurchaseOrderNumber != value))
                {
                    this.SendPropertyChanging();
                    this._PurchaseOrderNumber = value;
                    this.SendPropertyChanged("PurchaseOrderNumber");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PartNumber", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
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
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CustomDescription", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
        public string CustomDescription
        {
            get
            {
                return this._CustomDescription;
            }
            set
            {
                if ((this._CustomDescription != value))
                {
                    this.SendPropertyChanging();
                    this._CustomDescription = value;
                    this.SendPropertyChanged("CustomDescription");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Notes", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
        public string Notes
        {
            get
            {
                return this._Notes;
            }
            set
            {
                if ((this._Notes != value))
                {
                    this.SendPropertyChanging();
                    this._Notes = value;
                    this.SendPropertyChanged("Notes");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ShippingNotes", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
        public string ShippingNotes
        {
            get
            {
                return this._ShippingNotes;
            }
            set
            {
                if ((this._ShippingNotes != value))
                {
                    this.SendPropertyChanging();
                    this._ShippingNotes = value;
                    this.SendPropertyChanged("ShippingNotes");
                }
            }
        }
        
        /// <summary>
        /// The rowversion column is marked as the version, is generated by the database and is read
        /// back after every insert and update; LINQ to SQL compares it on update and delete to
        /// detect a row changed by someone else.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastAccess", AutoSync=AutoSync.Always, DbType="rowversion", IsDbGenerated=true, IsVersion=true, UpdateCheck=UpdateCheck.Never)]
        public Binary LastAccess
        {
            get
            {
                return this._LastAccess;
            }
            set
            {
                // Binary's equality operator compares the stored bytes, so an equal version value
                // assigned again raises no events.
                if ((this._LastAccess != value))
                {
                    this.SendPropertyChanging();
                    this._LastAccess = value;
                    this.SendPropertyChanged("LastAccess");
                }
            }
        }
        
        /// <summary>
        /// Links InvoiceLineFK on this row to InvoiceLinePK on the invoice line; this side holds
        /// the foreign key.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="InvoiceLine_ManifestLine", Storage="_InvoiceLine", ThisKey="InvoiceLineFK", OtherKey="InvoiceLinePK", IsForeignKey=true)]
        public InvoiceLine InvoiceLine
        {
            get
            {
                return this._InvoiceLine.Entity;
            }
            set
            {
                // Reading Entity can load the referenced invoice line when this object is attached
                // to a context and the link has not been loaded yet.
                InvoiceLine previousValue = this._InvoiceLine.Entity;
                // The body also runs when nothing has been loaded or assigned, so even a first
                // assignment of null marks the link as assigned and clears the key.
                if (((previousValue != value) 
                            || (this._InvoiceLine.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        // Entity is cleared before the Remove call so that, if setting this
                        // property again happens during Remove, the stored null already equals the
                        // new null and the guard stops it.
                        this._InvoiceLine.Entity = null;
                        previousValue.ManifestLines.Remove(this);
                    }
                    this._InvoiceLine.Entity = value;
                    if ((value != null))
                    {
                        // Adding to the new parent's collection keeps both sides of the link
                        // pointing at each other.
                        value.ManifestLines.Add(this);
                        // The key is copied from the parent as it is now, for example
                        // InvoiceLinePK 42 gives InvoiceLineFK 42; writing the field directly
                        // skips the key setter's check and raises no InvoiceLineFK event.
                        this._InvoiceLineFK = value.InvoiceLinePK;
                    }
                    else
                    {
                        // Clearing the link also clears the key, so a later save stores null in
                        // the column.
                        this._InvoiceLineFK = default(Nullable<int>);
                    }
                    // Only the InvoiceLine name is reported, even though the key changed too.
                    this.SendPropertyChanged("InvoiceLine");
                }
            }
        }
        
        /// <summary>
        /// Links ItemFK to ItemPK on the item and follows the same steps as InvoiceLine: leave the
        /// old item's ManifestLines, join the new one's, copy its key.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="Item_ManifestLine", Storage="_Item", ThisKey="ItemFK", OtherKey="ItemPK", IsForeignKey=true)]
        public Item Item
        {
            get
            {
                return this._Item.Entity;
            }
            set
            {
                Item previousValue = this._Item.Entity;
                // A first assignment runs the body even when the value matches, marking the link
                // as assigned.
                if (((previousValue != value) 
                            || (this._Item.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._Item.Entity = null;
                        // The stored item is cleared before leaving the old collection, for the
                        // same reason as in InvoiceLine.
                        previousValue.ManifestLines.Remove(this);
                    }
                    this._Item.Entity = value;
                    if ((value != null))
                    {
                        value.ManifestLines.Add(this);
                        // ItemFK takes the item's key at this moment, for example ItemPK 7 gives
                        // ItemFK 7.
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
        /// Links ManifestFK to ManifestPK; assigning a manifest is how a line joins a manifest's
        /// ManifestLines collection.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="Manifest_ManifestLine", Storage="_Manifest", ThisKey="ManifestFK", OtherKey="ManifestPK", IsForeignKey=true)]
        public Manifest Manifest
        {
            get
            {
                return this._Manifest.Entity;
            }
            set
            {
                Manifest previousValue = this._Manifest.Entity;
                if (((previousValue != value) 
                            || (this._Manifest.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._Manifest.Entity = null;
                        // Moving a line from manifest A to manifest B removes it from A's
                        // collection before adding it to B's, so the line never sits in both.
                        previousValue.ManifestLines.Remove(this);
                    }
                    this._Manifest.Entity = value;
                    if ((value != null))
                    {
                        value.ManifestLines.Add(this);
                        // ManifestFK follows the new manifest's key, for example ManifestPK 15
                        // gives ManifestFK 15.
                        this._ManifestFK = value.ManifestPK;
                    }
                    else
                    {
                        // A line with no manifest ends up with a null ManifestFK.
                        this._ManifestFK = default(Nullable<int>);
                    }
                    this.SendPropertyChanged("Manifest");
                }
            }
        }
        
        /// <summary>
        /// Links UnitOfMeasureSetFK to UnitOfMeasureSetPK with the same steps as the other links.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="UnitOfMeasureSet_ManifestLine", Storage="_UnitOfMeasureSet", ThisKey="UnitOfMeasureSetFK", OtherKey="UnitOfMeasureSetPK", IsForeignKey=true)]
        public UnitOfMeasureSet UnitOfMeasureSet
        {
            get
            {
                return this._UnitOfMeasureSet.Entity;
            }
            set
            {
                UnitOfMeasureSet previousValue = this._UnitOfMeasureSet.Entity;
                if (((previousValue != value) 
                            || (this._UnitOfMeasureSet.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._UnitOfMeasureSet.Entity = null;
                        previousValue.ManifestLines.Remove(this);
                    }
                    this._UnitOfMeasureSet.Entity = value;
                    if ((value != null))
                    {
                        value.ManifestLines.Add(this);
                        // The key takes the set's key at this moment; assigning null in the else
                        // branch stores null instead.
                        this._UnitOfMeasureSetFK = value.UnitOfMeasureSetPK;
                    }
                    else
                    {
                        this._UnitOfMeasureSetFK = default(Nullable<int>);
                    }
                    this.SendPropertyChanged("UnitOfMeasureSet");
                }
            }
        }

        /// <summary>
        /// Raised before any mapped property changes, always with the shared empty name.
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging;
        
        /// <summary>
        /// Raised after a change, with the property's own name.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Does nothing when no handler is attached; virtual so a subclass can alter or add to the
        /// notification.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }
        
        /// <summary>
        /// A new argument object carrying the property name is built for each call, unlike the
        /// Changing side.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Id is another view of ManifestLinePK; writing it goes through the key setter, so the
        /// same guard and events apply.
        /// </summary>
        public override int Id
        {
            get
            {
                return this.ManifestLinePK;
            }
            set
            {
                this.ManifestLinePK = value;
            }
        }
    }
}
