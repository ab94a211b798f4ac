/*
 * Maps one line of a pick list to the dbo.PickListItem table. The line is tied to a pick list and
 * an item, and holds quantities and weights. Setting Quantity or Weight through their properties
 * recomputes TotalWeight as their product, floored at zero. ResetItemWeight copies the item's
 * current weight in, and that copy itself triggers the recomputation. PickAll raises
 * QuantityPicked up to Quantity. Since the constructor subscribes the line to its own
 * PropertyChanged event, any mapped property change, including the derived TotalWeight, sets the
 * inherited IsChanged flag. The Item and PickList references keep the non-null keys and the
 * parents' PickListItems collections consistent.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace Lorrania.BusinessObjects
{
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.PickListItem")]
    public class PickListItem : BusinessEntityBase, global::System.ComponentModel.INotifyPropertyChanging, global::System.ComponentModel.INotifyPropertyChanged
    {
        private int _PickListItemPK;
        private int _PickListFK;
        private int _ItemFK;
        private int? _ItemInventoryLocation;
        private int? _LineReferenceNumber;
        private string _Revision;
        private string _PartNumber;
        private string _Description;
        private decimal _Quantity;
        private decimal _QuantityPicked;
        private decimal _ConsignmentQuantity;
        private decimal _IssuedQuantity;
        private decimal _Weight;
        /// <summary>
        /// TotalWeight is stored as a column but derived in memory from Quantity times Weight
        /// whenever either one is changed through its setter.
        /// </summary>
        private decimal _TotalWeight;
        private global::System.Data.Linq.Binary _LastAccess;
        private global::System.Data.Linq.EntityRef<Item> _Item;
        private global::System.Data.Linq.EntityRef<PickList> _PickList;
        #region Property
        /// <summary>
        /// The base type's Id reads and writes the identity key, so it is 0 until the row has been
        /// inserted.
        /// </summary>
        public override int Id
        {
            get
            {
                return PickListItemPK;
            }
            set
            {
                PickListItemPK = value;
            }
        }
        /// <summary>
        /// This runs from the Weight setter after the change notification, only when the value
        /// actually differs.
        /// </summary>
        private void OnWeightChanged()
        {
            CalculateTotalWeight();
        }

        private void OnQuantityChanged()
        {
            CalculateTotalWeight();
        }
        #endregion
        #region Business Logic
        /// <summary>
        /// The product is assigned first and then clamped, so a negative result raises TotalWeight
        /// change events twice. For example, Quantity -2 and Weight 1.5 give -3 and then 0, while
        /// Quantity 4 and Weight 2.5 give 10 with a single change.
        /// </summary>
        private void CalculateTotalWeight()
        {
            TotalWeight = Quantity * Weight;
            // A negative quantity or weight never leaves a negative total; the floor is zero.
            TotalWeight = TotalWeight < 0 ? 0 : TotalWeight;
        }
        #endregion
        #region Public Method
        /// <summary>
        /// Item must be loaded or assigned before this is called. If the item has no weight, the
        /// line keeps its current Weight and TotalWeight unchanged.
        /// </summary>
        public void ResetItemWeight()
        {
            if (Item.Weight != null)
            {
                // This assigns through the Weight property, not the field, so TotalWeight is
                // recomputed and the line is flagged changed when the value differs.
                Weight = Item.Weight.Value;
            }
        }
        /// <summary>
        /// The picked quantity only ever moves up to Quantity. A line already picked at or beyond
        /// it, such as 12 of 10, stays at 12.
        /// </summary>
        public void PickAll()
        {
            if (QuantityPicked < Quantity)
            {
                QuantityPicked = Quantity;
            }
        }
        #endregion
        /// <summary>
        /// This runs from the constructor, so every instance, including ones LINQ to SQL creates
        /// when it reads rows, is subscribed to its own PropertyChanged.
        /// </summary>
        private void OnCreated()
        {
            this.PropertyChanged += new PropertyChangedEventHandler(PickListItem_PropertyChanged);
        }
        /// <summary>
        /// This is not mapped and raises no notification, so setting it neither saves nor sets
        /// IsChanged.
        /// </summary>
        public bool SelectPickListItem { get; set; }
        /// <summary>
        /// Every mapped property change passes through here, including key, association and
        /// rowversion updates, so IsChanged is set even by a TotalWeight recomputation or a
        /// reference assignment.
        /// </summary>
        private void PickListItem_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            IsChanged = true;
        }
        /// <summary>
        /// References start neither loaded nor assigned, which leaves PickListFK and ItemFK
        /// settable until one of the references is touched.
        /// </summary>
        public PickListItem()
        {
            _Item = default(EntityRef<Item>);
            _PickList = default(EntityRef<PickList>);
            OnCreated();
        }
        
        /// <summary>
        /// This is a database identity, copied back into the object by AutoSync.OnInsert once the
        /// insert is done.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PickListItemPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
        public int PickListItemPK
        {
            get
            {
                return this._PickListItemPK;
            }
            set
            {
                if ((this._PickListItemPK != value))
                {
                    this.SendPropertyChanging();
                    this._PickListItemPK = value;
                    this.SendPropertyChanged("PickListItemPK");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PickListFK", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
        public int PickListFK
        {
            get
            {
                return this._PickListFK;
            }
            set
            {
                if ((this._PickListFK != value))
                {
                    // Once PickList is loaded or assigned, the key can only change by assigning
                    // PickList, so that key and reference never disagree.
                    if (this._PickList.HasLoadedOrAssignedValue)
                    {
                        throw new global::System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._PickListFK = value;
                    this.SendPropertyChanged("PickListFK");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ItemFK", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
        public int ItemFK
        {
            get
            {
                return this._ItemFK;
            }
            set
            {
                if ((this._ItemFK != value))
                {
                    // This is the same guard as PickListFK: change the item through the Item
                    // reference once it is loaded or assigned.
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
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ItemInventoryLocation", DbType="Int", UpdateCheck=UpdateCheck.Never)]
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
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LineReferenceNumber", DbType="Int", UpdateCheck=UpdateCheck.Never)]
        public int? LineReferenceNumber
        {
            get
            {
                return this._LineReferenceNumber;
            }
            set
            {
                if ((this._LineReferenceNumber != value))
                {
                    this.SendPropertyChanging();
                    this._LineReferenceNumber = value;
                    this.SendPropertyChanged("LineReferenceNumber");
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
                if ((this._Revision != value))
                {
                    this.SendPropertyChanging();
                    this._Revision = value;
                    this.SendPropertyChanged("Revision");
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
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Description", DbType="NVarChar(150)", UpdateCheck=UpdateCheck.Never)]
        public string Description
        {
            get
            {
                return this._Description;
            }
            set
            {
                if ((this._Description != value))
                {
                    this.SendPropertyChanging();
                    this._Description = value;
                    this.SendPropertyChanged("Description");
                }
            }
        }
        
        /// <summary>
        /// Quantity holds five decimal places, but Weight and TotalWeight hold three, so the
        /// in-memory product may carry more places than the TotalWeight column stores.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Quantity", DbType="Decimal(18,5) NOT NULL", UpdateCheck=UpdateCheck.Never)]
        public decimal Quantity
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
                    // The recomputation runs after Quantity's own PropertyChanged, so listeners
                    // for that event still see the old TotalWeight.
                    this.OnQuantityChanged();
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuantityPicked", DbType="Decimal(18,5) NOT NULL", UpdateCheck=UpdateCheck.Never)]
        public decimal QuantityPicked
        {
            get
            {
                return this._QuantityPicked;
            }
            set
            {
                if ((this._QuantityPicked != value))
                {
                    this.SendPropertyChanging();
                    this._QuantityPicked = value;
                    this.SendPropertyChanged("QuantityPicked");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ConsignmentQuantity", DbType="Decimal(18,5) NOT NULL", UpdateCheck=UpdateCheck.Never)]
        public decimal ConsignmentQuantity
        {
            get
            {
                return this._ConsignmentQuantity;
            }
            set
            {
                if ((this._ConsignmentQuantity != value))
                {
                    this.SendPropertyChanging();
                    this._ConsignmentQuantity = value;
                    this.SendPropertyChanged("ConsignmentQuantity");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IssuedQuantity", DbType="Decimal(18,5) NOT NULL", UpdateCheck=UpdateCheck.Never)]
        public decimal IssuedQuantity
        {
            get
            {
                return this._IssuedQuantity;
            }
            set
            {
                if ((this._IssuedQuantity != value))
                {
                    this.SendPropertyChanging();
                    this._IssuedQuantity = value;
                    this.SendPropertyChanged("IssuedQuantity");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Weight", DbType="Decimal(18,3) NOT NULL", UpdateCheck=UpdateCheck.Never)]
        public decimal Weight
        {
            get
            {
                return this._Weight;
            }
            set
            {
                if ((this._Weight != value))
                {
                    this.SendPropertyChanging();
                    this._Weight = value;
                    this.SendPropertyChanged("Weight");
                    // As with Quantity, TotalWeight is updated only after listeners are told about
                    // Weight; an equal value skips both steps.
                    this.OnWeightChanged();
                }
            }
        }
        
        /// <summary>
        /// This is public and can be set directly, but the value is overwritten by the next
        /// Quantity or Weight change.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TotalWeight", DbType="Decimal(18,3) NOT NULL", UpdateCheck=UpdateCheck.Never)]
        public decimal TotalWeight
        {
            get
            {
                return this._TotalWeight;
            }
            set
            {
                if ((this._TotalWeight != value))
                {
                    this.SendPropertyChanging();
                    this._TotalWeight = value;
                    this.SendPropertyChanged("TotalWeight");
                }
            }
        }
        
        /// <summary>
        /// The server-maintained rowversion is refreshed after each insert and update, and it is
        /// the only column checked for concurrent edits.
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
        /// DeleteOnNull means that setting this reference to null marks the line for deletion when
        /// changes are submitted, not merely unlinked.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="Item_PickListItem", Storage="_Item", ThisKey="ItemFK", OtherKey="ItemPK", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
        public Item Item
        {
            get
            {
                return this._Item.Entity;
            }
            set
            {
                Item previousValue = this._Item.Entity;
                // A null assignment still passes on a never-loaded reference, marking it assigned.
                if (((previousValue != value) 
                            || (this._Item.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        // The reference is cleared before the line leaves the old item's
                        // PickListItems, so the removal does not find it still pointing there.
                        this._Item.Entity = null;
                        previousValue.PickListItems.Remove(this);
                    }
                    this._Item.Entity = value;
                    if ((value != null))
                    {
                        value.PickListItems.Add(this);
                        // The key field is written directly because the ItemFK setter would throw
                        // once the reference has a value.
                        this._ItemFK = value.ItemPK;
                    }
                    else
                    {
                        // The key column is NOT NULL, so detaching sets it to 0 instead of null.
                        this._ItemFK = default(int);
                    }
                    this.SendPropertyChanged("Item");
                }
            }
        }
        
        /// <summary>
        /// This mirrors Item for the owning pick list: detaching sets PickListFK to 0 and, through
        /// DeleteOnNull, marks the line for deletion.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="PickList_PickListItem", Storage="_PickList", ThisKey="PickListFK", OtherKey="PickListPK", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
        public PickList PickList
        {
            get
            {
                return this._PickList.Entity;
            }
            set
            {
                PickList previousValue = this._PickList.Entity;
                if (((previousValue != value) 
                            || (this._PickList.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._PickList.Entity = null;
                        previousValue.PickListItems.Remove(this);
                    }
                    this._PickList.Entity = value;
                    if ((value != null))
                    {
                        value.PickListItems.Add(this);
                        this._PickListFK = value.PickListPK;
                    }
                    else
                    {
                        this._PickListFK = default(int);
                    }
                    this.SendPropertyChanged("PickList");
                }
            }
        }
        
        public event global::System.ComponentModel.PropertyChangingEventHandler PropertyChanging;
        
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// This raises the event with no property name, and it runs before each field write so
        /// change tracking can capture the original values.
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
        /// One shared instance with an empty property name is reused for every PropertyChanging
        /// event on every line.
        /// </summary>
        private static global::System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new global::System.ComponentModel.PropertyChangingEventArgs(String.Empty);
    }
}
