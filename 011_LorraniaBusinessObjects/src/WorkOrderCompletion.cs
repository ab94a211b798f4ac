/*
 * Defines one row of the completion table as a LINQ to SQL entity: each column is a property over
 * a private field, and each of five parent records is reached both as a nullable key and as a
 * lazily held object reference. Every setter compares the new value with the old one, raises
 * PropertyChanging, stores the value and then raises PropertyChanged, so the change tracker sees
 * edits in that order. The key and reference for one parent must agree: while a parent object is
 * loaded or assigned, its raw key cannot be changed, and assigning the parent object rewrites the
 * key and moves this row between the parents' WorkOrderCompletions collections. The rowversion
 * column is the only one used to detect conflicting edits.
 */
namespace Lorrania.BusinessObjects {
    using System;
    using System.ComponentModel;
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    
    
    /// <summary>
    /// Maps the class to the dbo.WorkOrderCompletion table, and the two interfaces let the data
    /// context track edits instead of comparing snapshots of every row.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.WorkOrderCompletion")]
    public class WorkOrderCompletion : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged {
        
        /// <summary>
        /// One shared instance with an empty name serves every PropertyChanging call, so listeners
        /// learn only that some property is about to change, not which one.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
        
        /// <summary>
        /// Backing fields are named in each Storage setting, so LINQ to SQL fills them directly
        /// when loading a row and no setter or notification runs then.
        /// </summary>
        private int _WorkOrderCompletionPK;
        
        private System.Nullable<int> _ItemFK;
        
        private System.Nullable<int> _ItemInventoryLocationFK;
        
        private System.Nullable<int> _UserFK;
        
        private System.Nullable<int> _WorkOrderFK;
        
        private System.Nullable<int> _WorkOrderReleaseFK;
        
        private System.Nullable<System.DateTime> _DateStamp;
        
        private System.Nullable<decimal> _Cost;
        
        private System.Nullable<decimal> _Quantity;
        
        private string _LotNumber;
        
        private string _Location;
        
        /// <summary>
        /// Holds the server-generated rowversion; application code is not meant to supply it.
        /// </summary>
        private System.Data.Linq.Binary _LastAccess;
        
        /// <summary>
        /// Each EntityRef holds one parent object and stays paired with the matching nullable key
        /// field above; the two must name the same parent.
        /// </summary>
        private EntityRef<Item> _Item;
        
        private EntityRef<ItemInventoryLocation> _ItemInventoryLocation;
        
        private EntityRef<User> _User;
        
        private EntityRef<WorkOrder> _WorkOrder;
        
        private EntityRef<WorkOrderRelease> _WorkOrderRelease;
        
        /// <summary>
        /// Routes the base class's Id through the primary-key property, so setting Id raises the
        /// same notifications as setting WorkOrderCompletionPK directly.
        /// </summary>
        public override int Id {
            get {
                return WorkOrderCompletionPK;
            }
            set {
                WorkOrderCompletionPK = value;
            }
        }
        
        /// <summary>
        /// Leaves every reference empty and not loaded or assigned, so the key setters accept
        /// values until a parent object is attached or loaded.
        /// </summary>
        public WorkOrderCompletion() {
            this._Item = default(EntityRef<Item>);
            this._ItemInventoryLocation = default(EntityRef<ItemInventoryLocation>);
            this._User = default(EntityRef<User>);
            this._WorkOrder = default(EntityRef<WorkOrder>);
            this._WorkOrderRelease = default(EntityRef<WorkOrderRelease>);
        }
        
        /// <summary>
        /// The database assigns the identity on insert and AutoSync.OnInsert copies it back after
        /// SubmitChanges, so a new object reads 0 until then; UpdateCheck.Never leaves it out of
        /// conflict checks.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WorkOrderCompletionPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
        public int WorkOrderCompletionPK {
            get {
                return this._WorkOrderCompletionPK;
            }
            set {
                // An unchanged value raises no events, so the tracker does not mark the row dirty
                // for it.
                if ((this._WorkOrderCompletionPK != value)) {
                    // Raised before the field changes so the tracker can keep the original value;
                    // raising it after would record the new value as the original.
                    this.SendPropertyChanging();
                    this._WorkOrderCompletionPK = value;
                    this.SendPropertyChanged("WorkOrderCompletionPK");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ItemFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<int> ItemFK {
            get {
                return this._ItemFK;
            }
            set {
                // Lifted nullable comparison: null to 7 counts as a change, null to null does not.
                if ((this._ItemFK != value)) {
                    // Once Item is loaded or assigned, the key can only change through the Item
                    // property; otherwise ItemFK could say 7 while Item still pointed at item 3.
                    if (this._Item.HasLoadedOrAssignedValue) {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._ItemFK = value;
                    this.SendPropertyChanged("ItemFK");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ItemInventoryLocationFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<int> ItemInventoryLocationFK {
            get {
                return this._ItemInventoryLocationFK;
            }
            set {
                if ((this._ItemInventoryLocationFK != value)) {
                    // Same rule as ItemFK: with ItemInventoryLocation loaded or assigned, change
                    // the location through that property.
                    if (this._ItemInventoryLocation.HasLoadedOrAssignedValue) {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._ItemInventoryLocationFK = value;
                    this.SendPropertyChanged("ItemInventoryLocationFK");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<int> UserFK {
            get {
                return this._UserFK;
            }
            set {
                if ((this._UserFK != value)) {
                    // With User loaded or assigned, the key is locked and the User property must
                    // be used instead.
                    if (this._User.HasLoadedOrAssignedValue) {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._UserFK = value;
                    this.SendPropertyChanged("UserFK");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WorkOrderFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<int> WorkOrderFK {
            get {
                return this._WorkOrderFK;
            }
            set {
                if ((this._WorkOrderFK != value)) {
                    // A loaded or assigned WorkOrder locks this key; reassign the WorkOrder
                    // property to move the row.
                    if (this._WorkOrder.HasLoadedOrAssignedValue) {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._WorkOrderFK = value;
                    this.SendPropertyChanged("WorkOrderFK");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WorkOrderReleaseFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<int> WorkOrderReleaseFK {
            get {
                return this._WorkOrderReleaseFK;
            }
            set {
                if ((this._WorkOrderReleaseFK != value)) {
                    // A loaded or assigned WorkOrderRelease locks this key; change it through the
                    // WorkOrderRelease property.
                    if (this._WorkOrderRelease.HasLoadedOrAssignedValue) {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._WorkOrderReleaseFK = value;
                    this.SendPropertyChanged("WorkOrderReleaseFK");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateStamp", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<System.DateTime> DateStamp {
            get {
                return this._DateStamp;
            }
            set {
                if ((this._DateStamp != value)) {
                    this.SendPropertyChanging();
                    this._DateStamp = value;
                    this.SendPropertyChanged("DateStamp");
                }
            }
        }
        
        /// <summary>
        /// Decimal(17,5) allows 12 digits before the point and 5 after, so the largest cost is
        /// 999999999999.99999.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Cost", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<decimal> Cost {
            get {
                return this._Cost;
            }
            set {
                if ((this._Cost != value)) {
                    this.SendPropertyChanging();
                    this._Cost = value;
                    this.SendPropertyChanged("Cost");
                }
            }
        }
        
        /// <summary>
        /// Decimal(15,3) allows 12 whole digits and 3 decimals, for example 123456789012.345.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Quantity", DbType="Decimal(15,3)", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<decimal> Quantity {
            get {
                return this._Quantity;
            }
            set {
                if ((this._Quantity != value)) {
                    this.SendPropertyChanging();
                    this._Quantity = value;
                    this.SendPropertyChanged("Quantity");
                }
            }
        }
        
        /// <summary>
        /// The column holds at most 100 characters.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LotNumber", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
        public string LotNumber {
            get {
                return this._LotNumber;
            }
            set {
                // String inequality compares contents, so assigning an equal string built
                // elsewhere raises no events.
                if ((this._LotNumber != value)) {
                    this.SendPropertyChanging();
                    this._LotNumber = value;
                    this.SendPropertyChanged("LotNumber");
                }
            }
        }
        
        /// <summary>
        /// The column holds at most 200 characters, stored apart from the ItemInventoryLocation
        /// link.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Location", DbType="NVarChar(200)", UpdateCheck=UpdateCheck.Never)]
        public string Location {
            get {
                return this._Location;
            }
            set {
                if ((this._Location != value)) {
                    this.SendPropertyChanging();
                    this._Location = value;
                    this.SendPropertyChanged("Location");
                }
            }
        }
        
        /// <summary>
        /// IsVersion makes this rowversion the concurrency token for updates and deletes, and
        /// AutoSync.Always reloads it after every insert and update; a stale value makes the save
        /// report a conflict.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastAccess", AutoSync=AutoSync.Always, DbType="rowversion", IsDbGenerated=true, IsVersion=true, UpdateCheck=UpdateCheck.Never)]
        public System.Data.Linq.Binary LastAccess {
            get {
                return this._LastAccess;
            }
            set {
                if ((this._LastAccess != value)) {
                    this.SendPropertyChanging();
                    this._LastAccess = value;
                    this.SendPropertyChanged("LastAccess");
                }
            }
        }
        
        /// <summary>
        /// Joins ItemFK to Item.ItemPK; IsForeignKey marks this side as the child holding the key.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="Item_WorkOrderCompletion", Storage="_Item", ThisKey="ItemFK", OtherKey="ItemPK", IsForeignKey=true)]
        public Item Item {
            get {
                return this._Item.Entity;
            }
            set {
                Item previousValue = this._Item.Entity;
                // The block also runs when the reference was never loaded or assigned: on a new
                // object with ItemFK set to 7, assigning null still runs, clears ItemFK and marks
                // the reference assigned.
                if (((previousValue != value) 
                            || (this._Item.HasLoadedOrAssignedValue == false))) {
                    this.SendPropertyChanging();
                    // The reference is cleared before leaving the old parent's collection, so this
                    // row never points at an Item whose collection no longer holds it.
                    if ((previousValue != null)) {
                        this._Item.Entity = null;
                        previousValue.WorkOrderCompletions.Remove(this);
                    }
                    // Set before adding to the new parent's collection so the reference already
                    // names the new Item during that step.
                    this._Item.Entity = value;
                    if ((value != null)) {
                        value.WorkOrderCompletions.Add(this);
                        // Writes the field, not the ItemFK property, because _Item now has an
                        // assigned value and the property would throw; if the Item is not yet
                        // inserted, its ItemPK is still 0.
                        this._ItemFK = value.ItemPK;
                    }
                    else {
                        // Clearing the parent also clears the key, so the row saves with no item.
                        this._ItemFK = default(Nullable<int>);
                    }
                    this.SendPropertyChanged("Item");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="ItemInventoryLocation_WorkOrderCompletion", Storage="_ItemInventoryLocation", ThisKey="ItemInventoryLocationFK", OtherKey="ItemInventoryLocationPK", IsForeignKey=true)]
        public ItemInventoryLocation ItemInventoryLocation {
            get {
                return this._ItemInventoryLocation.Entity;
            }
            set {
                ItemInventoryLocation previousValue = this._ItemInventoryLocation.Entity;
                // Same handling as Item: runs on a real change or when the reference was never
                // loaded or assigned.
                if (((previousValue != value) 
                            || (this._ItemInventoryLocation.HasLoadedOrAssignedValue == false))) {
                    this.SendPropertyChanging();
                    if ((previousValue != null)) {
                        this._ItemInventoryLocation.Entity = null;
                        // The old location drops this row from its collection after the reference
                        // is cleared.
                        previousValue.WorkOrderCompletions.Remove(this);
                    }
                    this._ItemInventoryLocation.Entity = value;
                    if ((value != null)) {
                        value.WorkOrderCompletions.Add(this);
                        // Written to the field because the ItemInventoryLocationFK setter would
                        // throw now that the reference is assigned.
                        this._ItemInventoryLocationFK = value.ItemInventoryLocationPK;
                    }
                    else {
                        this._ItemInventoryLocationFK = default(Nullable<int>);
                    }
                    this.SendPropertyChanged("ItemInventoryLocation");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="User_WorkOrderCompletion", Storage="_User", ThisKey="UserFK", OtherKey="UserPK", IsForeignKey=true)]
        public User User {
            get {
                return this._User.Entity;
            }
            set {
                User previousValue = this._User.Entity;
                // Same rule as the other parents: a real change, or a reference never loaded or
                // assigned, runs the block.
                if (((previousValue != value) 
                            || (this._User.HasLoadedOrAssignedValue == false))) {
                    this.SendPropertyChanging();
                    if ((previousValue != null)) {
                        this._User.Entity = null;
                        previousValue.WorkOrderCompletions.Remove(this);
                    }
                    this._User.Entity = value;
                    if ((value != null)) {
                        value.WorkOrderCompletions.Add(this);
                        // The field is written directly because the UserFK setter would reject it
                        // once User is assigned.
                        this._UserFK = value.UserPK;
                    }
                    else {
                        this._UserFK = default(Nullable<int>);
                    }
                    this.SendPropertyChanged("User");
                }
            }
        }
        
        /// <summary>
        /// The only association marked with a CASCADE delete rule, so removing the work order is
        /// meant to take its completions with it.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="WorkOrder_WorkOrderCompletion", Storage="_WorkOrder", ThisKey="WorkOrderFK", OtherKey="WorkOrderPK", IsForeignKey=true, DeleteRule="CASCADE")]
        public WorkOrder WorkOrder {
            get {
                return this._WorkOrder.Entity;
            }
            set {
                WorkOrder previousValue = this._WorkOrder.Entity;
                if (((previousValue != value) 
                            || (this._WorkOrder.HasLoadedOrAssignedValue == false))) {
                    this.SendPropertyChanging();
                    if ((previousValue != null)) {
                        this._WorkOrder.Entity = null;
                        previousValue.WorkOrderCompletions.Remove(this);
                    }
                    this._WorkOrder.Entity = value;
                    if ((value != null)) {
                        value.WorkOrderCompletions.Add(this);
                        // The key comes from the new WorkOrder's WorkOrderPK and bypasses the
                        // locked WorkOrderFK setter.
                        this._WorkOrderFK = value.WorkOrderPK;
                    }
                    else {
                        this._WorkOrderFK = default(Nullable<int>);
                    }
                    this.SendPropertyChanged("WorkOrder");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="WorkOrderRelease_WorkOrderCompletion", Storage="_WorkOrderRelease", ThisKey="WorkOrderReleaseFK", OtherKey="WorkOrderReleasePK", IsForeignKey=true)]
        public WorkOrderRelease WorkOrderRelease {
            get {
                return this._WorkOrderRelease.Entity;
            }
            set {
                WorkOrderRelease previousValue = this._WorkOrderRelease.Entity;
                // A real change, or a reference never loaded or assigned, runs the detach and
                // attach steps.
                if (((previousValue != value) 
                            || (this._WorkOrderRelease.HasLoadedOrAssignedValue == false))) {
                    this.SendPropertyChanging();
                    if ((previousValue != null)) {
                        this._WorkOrderRelease.Entity = null;
                        previousValue.WorkOrderCompletions.Remove(this);
                    }
                    this._WorkOrderRelease.Entity = value;
                    if ((value != null)) {
                        value.WorkOrderCompletions.Add(this);
                        // Copies WorkOrderReleasePK into the field, since the WorkOrderReleaseFK
                        // setter throws once the reference holds a value.
                        this._WorkOrderReleaseFK = value.WorkOrderReleasePK;
                    }
                    else {
                        this._WorkOrderReleaseFK = default(Nullable<int>);
                    }
                    this.SendPropertyChanged("WorkOrderRelease");
                }
            }
        }
        
        /// <summary>
        /// Every setter raises this before storing a value; the data context listens to it to
        /// snapshot originals.
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging;
        
        public event PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Raises PropertyChanging with the shared empty-name arguments; subclasses may override it
        /// to add work before a change.
        /// </summary>
        protected virtual void SendPropertyChanging() {
            if ((this.PropertyChanging != null)) {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }
        
        /// <summary>
        /// Builds new arguments carrying the property name on each call, so listeners such as
        /// bindings can tell which value changed.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName) {
            if ((this.PropertyChanged != null)) {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
