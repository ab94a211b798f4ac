/*
 * Maps one row of the dbo.ItemMPSForecast table, linking an item and a forecast type by foreign
 * key to a nullable quantity and date. LINQ to SQL fills and tracks the row through the
 * column-mapped properties. Every setter raises PropertyChanging before it writes the field and
 * PropertyChanged after, which lets change tracking record the old value first. The Item and
 * ItemMPSType references keep their foreign-key fields and the parents' ItemMPSForecasts
 * collections in step. Once a reference is loaded or assigned, its raw key can no longer be
 * changed.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace Lorrania.BusinessObjects
{
    /// <summary>
    /// Only LastAccess is a concurrency check here, since every other column is marked
    /// UpdateCheck.Never.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ItemMPSForecast")]
    public class ItemMPSForecast : BusinessEntityBase, global::System.ComponentModel.INotifyPropertyChanging, global::System.ComponentModel.INotifyPropertyChanged
    {
        Int32 _ItemMPSForecastPK;
        private int? _ItemFK;
        private int? _ItemMPSTypeFK;
        private int? _Quantity;
        private DateTime? _Date;
        private global::System.Data.Linq.Binary _LastAccess;
        private global::System.Data.Linq.EntityRef<Item> _Item;
        private global::System.Data.Linq.EntityRef<ItemMPSType> _ItemMPSType;
        /// <summary>
        /// The base type's Id passes straight through to the identity key, so it reads 0 until the
        /// row has been inserted.
        /// </summary>
        public override int Id
        {
            get
            {
                return ItemMPSForecastPK;
            }
            set
            {
                ItemMPSForecastPK = value;
            }
        }
        /// <summary>
        /// A default EntityRef counts as neither loaded nor assigned, so the key setters may change
        /// ItemFK and ItemMPSTypeFK freely until a reference is read or set.
        /// </summary>
        public ItemMPSForecast()
        {
            _Item = default(EntityRef<Item>);
            _ItemMPSType = default(EntityRef<ItemMPSType>);
        }
        /// <summary>
        /// The database generates this identity value, and AutoSync.OnInsert copies it back into
        /// the object after the insert.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ItemMPSForecastPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
        public int ItemMPSForecastPK
        {
            get
            {
                return _ItemMPSForecastPK;
            }
            set
            {
                if ((_ItemMPSForecastPK != value))
                {
                    this.SendPropertyChanging();
                    _ItemMPSForecastPK = value;
                    this.SendPropertyChanged("ItemMPSForecastPK");
                }
            }
        }
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ItemFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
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
                    // Changing the key while the reference already holds an object would leave the
                    // two disagreeing, so this throws; to change a loaded forecast's item, assign
                    // Item instead.
                    if (this._Item.HasLoadedOrAssignedValue)
                    {
                        throw new global::System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._ItemFK = value;
                    this.SendPropertyChanged("ItemFK");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ItemMPSTypeFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
        public int? ItemMPSTypeFK
        {
            get
            {
                return this._ItemMPSTypeFK;
            }
            set
            {
                if ((this._ItemMPSTypeFK != value))
                {
                    // This is the same guard as ItemFK: once ItemMPSType is loaded or assigned,
                    // the type can only be changed through that reference.
                    if (this._ItemMPSType.HasLoadedOrAssignedValue)
                    {
                        throw new global::System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._ItemMPSTypeFK = value;
                    this.SendPropertyChanged("ItemMPSTypeFK");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Quantity", DbType="Int", UpdateCheck=UpdateCheck.Never)]
        public int? Quantity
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
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Date", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
        public DateTime? Date
        {
            get
            {
                return this._Date;
            }
            set
            {
                if ((this._Date != value))
                {
                    this.SendPropertyChanging();
                    this._Date = value;
                    this.SendPropertyChanged("Date");
                }
            }
        }
        
        /// <summary>
        /// The rowversion is written by the server and refreshed after every insert and update by
        /// AutoSync.Always, and it is the value LINQ to SQL compares to detect a concurrent edit.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastAccess", AutoSync=AutoSync.Always, DbType="rowversion", IsDbGenerated=true, IsVersion=true, UpdateCheck=UpdateCheck.Never)]
        public global::System.Data.Linq.Binary LastAccess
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
        /// This is the many-to-one link to Item through ItemFK; the setter keeps both sides and the
        /// key consistent.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="Item_ItemMPSForecast", Storage="_Item", ThisKey="ItemFK", OtherKey="ItemPK", IsForeignKey=true)]
        public Item Item
        {
            get
            {
                return this._Item.Entity;
            }
            set
            {
                Item previousValue = this._Item.Entity;
                // The second test lets a null assignment through even when the reference was never
                // loaded, so the reference becomes marked as assigned.
                if (((previousValue != value) 
                            || (this._Item.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        // The reference is cleared before the forecast is removed from the old
                        // item's collection, so nothing reading the reference during that removal
                        // still sees the old item.
                        this._Item.Entity = null;
                        previousValue.ItemMPSForecasts.Remove(this);
                    }
                    this._Item.Entity = value;
                    if ((value != null))
                    {
                        value.ItemMPSForecasts.Add(this);
                        // The key field is written directly because the ItemFK setter would throw
                        // now that the reference holds a value.
                        this._ItemFK = value.ItemPK;
                    }
                    else
                    {
                        // With no item, the key becomes null and the column is saved as NULL.
                        this._ItemFK = default(Nullable<int>);
                    }
                    this.SendPropertyChanged("Item");
                }
            }
        }
        
        /// <summary>
        /// This follows the same steps as Item, for the forecast type and its ItemMPSForecasts
        /// collection.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="ItemMPSType_ItemMPSForecast", Storage="_ItemMPSType", ThisKey="ItemMPSTypeFK", OtherKey="ItemMPSTypePK", IsForeignKey=true)]
        public ItemMPSType ItemMPSType
        {
            get
            {
                return this._ItemMPSType.Entity;
            }
            set
            {
                ItemMPSType previousValue = this._ItemMPSType.Entity;
                if (((previousValue != value) 
                            || (this._ItemMPSType.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._ItemMPSType.Entity = null;
                        previousValue.ItemMPSForecasts.Remove(this);
                    }
                    this._ItemMPSType.Entity = value;
                    if ((value != null))
                    {
                        value.ItemMPSForecasts.Add(this);
                        this._ItemMPSTypeFK = value.ItemMPSTypePK;
                    }
                    else
                    {
                        this._ItemMPSTypeFK = default(Nullable<int>);
                    }
                    this.SendPropertyChanged("ItemMPSType");
                }
            }
        }
        
        public event global::System.ComponentModel.PropertyChangingEventHandler PropertyChanging;
        
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// This is raised with no property name, so listeners learn only that some field of this
        /// object is about to change.
        /// </summary>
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
                this.PropertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
        
        /// <summary>
        /// A single shared args instance with an empty name serves every PropertyChanging call, so
        /// no object is created for each change.
        /// </summary>
        private static global::System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new global::System.ComponentModel.PropertyChangingEventArgs(String.Empty);
    }
}
