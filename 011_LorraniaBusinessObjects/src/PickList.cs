/*
 * Maps one row of the dbo.PickList table for LINQ to SQL and keeps a separate in-memory working
 * list of its pick items alongside the mapped item set. Each column property raises
 * PropertyChanging before and PropertyChanged after a real change, which is how a DataContext
 * notices edits. The association properties keep each foreign-key field and the related entity's
 * PickLists collection in step from both sides. The constructor wires the PickListItems entity set
 * so that items added to it point back at this list. Editing code works on PickListItemList:
 * DeletePickListItem moves removed lines into DeletedPickListItemList, and CalculateTotalWeight
 * sums a list of items into TotalWeight.
 */
namespace Lorrania.BusinessObjects
{
    using System;
    using System.Collections.Generic;
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.Data;
    using System.Collections.ObjectModel;
    using System.ComponentModel;

    /// <summary>
    /// Every column below is mapped with UpdateCheck.Never. Only the rowversion column LastAccess
    /// takes part in optimistic concurrency checks when an update is submitted.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.PickList")]
    public class PickList : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// One shared, immutable instance with an empty property name is passed on every
        /// PropertyChanging event. Listeners therefore learn that something is about to change, but
        /// not which property. This is enough for the LINQ to SQL change tracker, which uses the
        /// event to copy original values before the first edit.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
        
        /// <summary>
        /// Database identity value. It stays at its default of 0 until an insert is submitted and
        /// AutoSync copies the generated key back.
        /// </summary>
        private int _PickListPK;
        
        /// <summary>
        /// Non-nullable key of the owning group. It is written through PickListGroupFK or set as a
        /// side effect of assigning PickListGroup.
        /// </summary>
        private int _PickListGroupFK;
        
        /// <summary>
        /// Holds the key of the related User. The EmployeeFK and User properties both write it, so
        /// it must agree with _User once that reference is loaded.
        /// </summary>
        private System.Nullable<int> _EmployeeFK;
        
        private System.Nullable<int> _SalesOrderFK;
        
        private System.Nullable<int> _WorkOrderFK;
        
        /// <summary>
        /// Holds the key of the related Party. CustomerFK, Party and Customer all end up writing
        /// this one field.
        /// </summary>
        private System.Nullable<int> _CustomerFK;
        
        private System.Nullable<int> _AddressFK;
        
        private Nullable<int> _LineReferenceNumber;

        private decimal _TotalWeight;
        
        private string _Description;
        
        private string _Notes;
        
        private int _PickListSatus;
        
        private System.Nullable<System.DateTime> _CompletedDate;
        
        private System.Nullable<System.DateTime> _ReleasedToShippingDate;
        
        private System.Nullable<System.DateTime> _StagedDate;
        
        private System.Nullable<System.DateTime> _PostedDate;

        private System.Nullable<System.DateTime> _InTransitDate;
        
        private System.Nullable<System.DateTime> _ConsignmentDate;
        
        private System.Nullable<System.DateTime> _DeliveryDate;
        
        private string _DeliveryTime;

        private string _ContactName;
        
        private string _ContactPhone;
        
        private string _Material;
        
        /// <summary>
        /// Rowversion bytes produced by the database. A new value comes back after every insert and
        /// update, because the column uses AutoSync.Always.
        /// </summary>
        private System.Data.Linq.Binary _LastAccess;
        
        /// <summary>
        /// Mapped child rows loaded or tracked by LINQ to SQL. It is a different collection from
        /// _pickListItemList, and adding an item to one does not add it to the other.
        /// </summary>
        private EntitySet<PickListItem> _PickListItems;
        
        /// <summary>
        /// The EntityRef fields hold related entities for deferred loading.
        /// HasLoadedOrAssignedValue on them decides whether the matching foreign-key setter may
        /// still be used.
        /// </summary>
        private EntityRef<Address> _Address;
        
        private EntityRef<Party> _Party;
        
        private EntityRef<PickListGroup> _PickListGroup;
        
        private EntityRef<SalesOrder> _SalesOrder;
        
        private EntityRef<User> _User;
        
        private EntityRef<WorkOrder> _WorkOrder;
        
        /// <summary>
        /// Working list that editing code binds to and changes. It starts empty and is independent
        /// of the mapped PickListItems set.
        /// </summary>
        private ObservableCollection<PickListItem> _pickListItemList = new ObservableCollection<PickListItem>();
        
        /// <summary>
        /// Collects items removed through DeletePickListItem so they can be handled later. It is
        /// replaced with a fresh empty list, or with null, whenever PickListItemList is assigned.
        /// </summary>
        private ObservableCollection<PickListItem> _deletedPickListItemList = new ObservableCollection<PickListItem>(); 
    
        public PickList()
        {
            // The callbacks run whenever an item enters or leaves the set, including through
            // Assign. Adding an item sets its PickList to this list, and removing it sets its
            // PickList to null.
            this._PickListItems = new EntitySet<PickListItem>(new Action<PickListItem>(this.attach_PickListItems), new Action<PickListItem>(this.detach_PickListItems));
            // default(EntityRef<T>) has no entity and no loader. Until a DataContext supplies one
            // or a value is assigned, HasLoadedOrAssignedValue is false.
            this._Address = default(EntityRef<Address>);
            this._Party = default(EntityRef<Party>);
            this._PickListGroup = default(EntityRef<PickListGroup>);
            this._SalesOrder = default(EntityRef<SalesOrder>);
            this._User = default(EntityRef<User>);
            this._WorkOrder = default(EntityRef<WorkOrder>);
        }
        
        /// <summary>
        /// IsDbGenerated with AutoSync.OnInsert means the value is read back after insert. A value
        /// assigned by hand is not sent to the identity column.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PickListPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
        public int PickListPK
        {
            get
            {
                return this._PickListPK;
            }
            set
            {
                // Unchanged values are skipped, so assigning the same number raises no events and
                // does not mark the entity as modified.
                if ((this._PickListPK != value))
                {
                    this.SendPropertyChanging();
                    this._PickListPK = value;
                    this.SendPropertyChanged("PickListPK");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PickListGroupFK", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
        public int PickListGroupFK
        {
            get
            {
                return this._PickListGroupFK;
            }
            set
            {
                if ((this._PickListGroupFK != value))
                {
                    // Once PickListGroup has been loaded or assigned, the raw key may no longer be
                    // changed directly, and the exception prevents the key and the reference from
                    // disagreeing. In that state the group has to be changed through the
                    // PickListGroup property, which updates the key itself.
                    if (this._PickListGroup.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._PickListGroupFK = value;
                    this.SendPropertyChanged("PickListGroupFK");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EmployeeFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<int> EmployeeFK
        {
            get
            {
                return this._EmployeeFK;
            }
            set
            {
                if ((this._EmployeeFK != value))
                {
                    // Same guard as PickListGroupFK. After User is loaded or assigned, reassign
                    // User rather than EmployeeFK.
                    if (this._User.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._EmployeeFK = value;
                    this.SendPropertyChanged("EmployeeFK");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SalesOrderFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<int> SalesOrderFK
        {
            get
            {
                return this._SalesOrderFK;
            }
            set
            {
                if ((this._SalesOrderFK != value))
                {
                    if (this._SalesOrder.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._SalesOrderFK = value;
                    this.SendPropertyChanged("SalesOrderFK");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WorkOrderFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<int> WorkOrderFK
        {
            get
            {
                return this._WorkOrderFK;
            }
            set
            {
                if ((this._WorkOrderFK != value))
                {
                    if (this._WorkOrder.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._WorkOrderFK = value;
                    this.SendPropertyChanged("WorkOrderFK");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CustomerFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<int> CustomerFK
        {
            get
            {
                return this._CustomerFK;
            }
            set
            {
                if ((this._CustomerFK != value))
                {
                    // The guard checks _Party, because CustomerFK is the key side of the Party
                    // association and of its Customer alias.
                    if (this._Party.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._CustomerFK = value;
                    this.SendPropertyChanged("CustomerFK");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AddressFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<int> AddressFK
        {
            get
            {
                return this._AddressFK;
            }
            set
            {
                if ((this._AddressFK != value))
                {
                    if (this._Address.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._AddressFK = value;
                    this.SendPropertyChanged("AddressFK");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LineReferenceNumber", DbType="Int", UpdateCheck=UpdateCheck.Never)]
        public Nullable<int> LineReferenceNumber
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

        /// <summary>
        /// The column declares Decimal(18,5). CalculateTotalWeight normally sets this value, but it
        /// can also be assigned directly.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TotalWeight", DbType="Decimal(18,5) NOT NULL", UpdateCheck=UpdateCheck.Never)]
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
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Description", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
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
        
        /// <summary>
        /// Raw integer status as stored in the database. The Status property exposes the same value
        /// cast to PickListStatus.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PickListSatus", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
        public int PickListSatus
        {
            get
            {
                return this._PickListSatus;
            }
            set
            {
                if ((this._PickListSatus != value))
                {
                    this.SendPropertyChanging();
                    this._PickListSatus = value;
                    this.SendPropertyChanged("PickListSatus");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CompletedDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<System.DateTime> CompletedDate
        {
            get
            {
                return this._CompletedDate;
            }
            set
            {
                if ((this._CompletedDate != value))
                {
                    this.SendPropertyChanging();
                    this._CompletedDate = value;
                    this.SendPropertyChanged("CompletedDate");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ReleasedToShippingDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<System.DateTime> ReleasedToShippingDate
        {
            get
            {
                return this._ReleasedToShippingDate;
            }
            set
            {
                if ((this._ReleasedToShippingDate != value))
                {
                    this.SendPropertyChanging();
                    this._ReleasedToShippingDate = value;
                    this.SendPropertyChanged("ReleasedToShippingDate");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StagedDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<System.DateTime> StagedDate
        {
            get
            {
                return this._StagedDate;
            }
            set
            {
                if ((this._StagedDate != value))
                {
                    this.SendPropertyChanging();
                    this._StagedDate = value;
                    this.SendPropertyChanged("StagedDate");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PostedDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<System.DateTime> PostedDate
        {
            get
            {
                return this._PostedDate;
            }
            set
            {
                if ((this._PostedDate != value))
                {
                    this.SendPropertyChanging();
                    this._PostedDate = value;
                    this.SendPropertyChanged("PostedDate");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InTransitDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<System.DateTime> InTransitDate
        {
            get
            {
                return this._InTransitDate;
            }
            set
            {
                if ((this._InTransitDate != value))
                {
                    this.SendPropertyChanging();
                    this._InTransitDate = value;
                    this.SendPropertyChanged("InTransitDate");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ConsignmentDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<System.DateTime> ConsignmentDate
        {
            get
            {
                return this._ConsignmentDate;
            }
            set
            {
                if ((this._ConsignmentDate != value))
                {
                    this.SendPropertyChanging();
                    this._ConsignmentDate = value;
                    this.SendPropertyChanged("ConsignmentDate");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DeliveryDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<System.DateTime> DeliveryDate
        {
            get
            {
                return this._DeliveryDate;
            }
            set
            {
                if ((this._DeliveryDate != value))
                {
                    this.SendPropertyChanging();
                    this._DeliveryDate = value;
                    this.SendPropertyChanged("DeliveryDate");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DeliveryTime", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
        public string DeliveryTime
        {
            get
            {
                return this._DeliveryTime;
            }
            set
            {
                if ((this._DeliveryTime != value))
                {
                    this.SendPropertyChanging();
                    this._DeliveryTime = value;
                    this.SendPropertyChanged("DeliveryTime");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ContactName", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
        public string ContactName
        {
            get
            {
                return this._ContactName;
            }
            set
            {
                if ((this._ContactName != value))
                {
                    this.SendPropertyChanging();
                    this._ContactName = value;
                    this.SendPropertyChanged("ContactName");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ContactPhone", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
        public string ContactPhone
        {
            get
            {
                return this._ContactPhone;
            }
            set
            {
                if ((this._ContactPhone != value))
                {
                    this.SendPropertyChanging();
                    this._ContactPhone = value;
                    this.SendPropertyChanged("ContactPhone");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Material", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
        public string Material
        {
            get
            {
                return this._Material;
            }
            set
            {
                if ((this._Material != value))
                {
                    this.SendPropertyChanging();
                    this._Material = value;
                    this.SendPropertyChanged("Material");
                }
            }
        }

        /// <summary>
        /// IsVersion makes this the concurrency token. On update, the row is matched against the
        /// rowversion read earlier, and the new value is synced back afterwards.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastAccess", AutoSync=AutoSync.Always, DbType="rowversion", IsDbGenerated=true, IsVersion=true, UpdateCheck=UpdateCheck.Never)]
        public System.Data.Linq.Binary LastAccess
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
        
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="PickList_PickListItem", Storage="_PickListItems", ThisKey="PickListPK", OtherKey="PickListFK")]
        public EntitySet<PickListItem> PickListItems
        {
            get
            {
                return this._PickListItems;
            }
            set
            {
                // Assign replaces the set's contents with the given items. Each item removed or
                // added passes through detach_PickListItems or attach_PickListItems, so
                // back-references follow the new contents.
                this._PickListItems.Assign(value);
            }
        }
        
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="Address_PickList", Storage="_Address", ThisKey="AddressFK", OtherKey="AddressPK", IsForeignKey=true)]
        public Address Address
        {
            get
            {
                return this._Address.Entity;
            }
            set
            {
                Address previousValue = this._Address.Entity;
                // The second test lets the very first assignment go through even when the value is
                // unchanged, for example null onto an unloaded reference. That assignment marks
                // the reference as assigned, which in turn blocks later direct edits of AddressFK.
                if (((previousValue != value) 
                            || (this._Address.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        // The reference is cleared before the old address's collection is told to
                        // drop this list. Any callback from that collection that sets this
                        // property back to null then finds null already in place and does nothing.
                        this._Address.Entity = null;
                        previousValue.PickLists.Remove(this);
                    }
                    this._Address.Entity = value;
                    if ((value != null))
                    {
                        value.PickLists.Add(this);
                        // The key is copied from the new address at assignment time. An address
                        // that has not been saved yet, and whose key is still its default, passes
                        // that default here.
                        this._AddressFK = value.AddressPK;
                    }
                    else
                    {
                        // Clearing the association also clears the nullable key, so AddressFK
                        // becomes null.
                        this._AddressFK = default(Nullable<int>);
                    }
                    this.SendPropertyChanged("Address");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="Party_PickList", Storage="_Party", ThisKey="CustomerFK", OtherKey="PartyPK", IsForeignKey=true)]
        public Party Party
        {
            get
            {
                return this._Party.Entity;
            }
            set
            {
                Party previousValue = this._Party.Entity;
                // Same two-way update as Address. The Party reference drives CustomerFK, and the
                // old party's PickLists loses this list before the new party's gains it.
                if (((previousValue != value) 
                            || (this._Party.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._Party.Entity = null;
                        previousValue.PickLists.Remove(this);
                    }
                    this._Party.Entity = value;
                    if ((value != null))
                    {
                        value.PickLists.Add(this);
                        this._CustomerFK = value.PartyPK;
                    }
                    else
                    {
                        this._CustomerFK = default(Nullable<int>);
                    }
                    this.SendPropertyChanged("Party");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="PickListGroup_PickList", Storage="_PickListGroup", ThisKey="PickListGroupFK", OtherKey="PickListGroupPK", IsForeignKey=true)]
        public PickListGroup PickListGroup
        {
            get
            {
                return this._PickListGroup.Entity;
            }
            set
            {
                PickListGroup previousValue = this._PickListGroup.Entity;
                if (((previousValue != value) 
                            || (this._PickListGroup.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._PickListGroup.Entity = null;
                        previousValue.PickLists.Remove(this);
                    }
                    this._PickListGroup.Entity = value;
                    if ((value != null))
                    {
                        value.PickLists.Add(this);
                        this._PickListGroupFK = value.PickListGroupPK;
                    }
                    else
                    {
                        // PickListGroupFK is not nullable, so clearing the group sets the key to 0
                        // rather than null.
                        this._PickListGroupFK = default(int);
                    }
                    this.SendPropertyChanged("PickListGroup");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="SalesOrder_PickList", Storage="_SalesOrder", ThisKey="SalesOrderFK", OtherKey="SalesOrderPK", IsForeignKey=true)]
        public SalesOrder SalesOrder
        {
            get
            {
                return this._SalesOrder.Entity;
            }
            set
            {
                SalesOrder previousValue = this._SalesOrder.Entity;
                if (((previousValue != value) 
                            || (this._SalesOrder.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._SalesOrder.Entity = null;
                        previousValue.PickLists.Remove(this);
                    }
                    this._SalesOrder.Entity = value;
                    if ((value != null))
                    {
                        value.PickLists.Add(this);
                        this._SalesOrderFK = value.SalesOrderPK;
                    }
                    else
                    {
                        this._SalesOrderFK = default(Nullable<int>);
                    }
                    this.SendPropertyChanged("SalesOrder");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="User_PickList", Storage="_User", ThisKey="EmployeeFK", OtherKey="UserPK", IsForeignKey=true)]
        public User User
        {
            get
            {
                return this._User.Entity;
            }
            set
            {
                User previousValue = this._User.Entity;
                // Same pattern as the other associations. Reassigning User removes this list from
                // the previous user's PickLists and writes the new user's key into EmployeeFK.
                if (((previousValue != value) 
                            || (this._User.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._User.Entity = null;
                        previousValue.PickLists.Remove(this);
                    }
                    this._User.Entity = value;
                    if ((value != null))
                    {
                        value.PickLists.Add(this);
                        this._EmployeeFK = value.UserPK;
                    }
                    else
                    {
                        this._EmployeeFK = default(Nullable<int>);
                    }
                    this.SendPropertyChanged("User");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="WorkOrder_PickList", Storage="_WorkOrder", ThisKey="WorkOrderFK", OtherKey="WorkOrderPK", IsForeignKey=true)]
        public WorkOrder WorkOrder
        {
            get
            {
                return this._WorkOrder.Entity;
            }
            set
            {
                WorkOrder previousValue = this._WorkOrder.Entity;
                // Setting WorkOrder to the same non-null instance that is already loaded is a
                // no-op, and it raises no events.
                if (((previousValue != value) 
                            || (this._WorkOrder.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._WorkOrder.Entity = null;
                        previousValue.PickLists.Remove(this);
                    }
                    this._WorkOrder.Entity = value;
                    if ((value != null))
                    {
                        value.PickLists.Add(this);
                        this._WorkOrderFK = value.WorkOrderPK;
                    }
                    else
                    {
                        this._WorkOrderFK = default(Nullable<int>);
                    }
                    this.SendPropertyChanged("WorkOrder");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;
        
        public event PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Raised before every field change so a tracker can take a snapshot first. Calling it
        /// after the field has changed would make the snapshot record the new value as the
        /// original.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }
        
        /// <summary>
        /// A new args object is built per call because each one carries the name of the property
        /// that changed.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        
        /// <summary>
        /// Runs when an item enters PickListItems. The event is raised first, and then the item's
        /// PickList is pointed at this list so both sides agree.
        /// </summary>
        private void attach_PickListItems(PickListItem entity)
        {
            this.SendPropertyChanging();
            entity.PickList = this;
        }
        
        /// <summary>
        /// Runs when an item leaves PickListItems. Setting the item's PickList to null breaks the
        /// link from the child side as well.
        /// </summary>
        private void detach_PickListItems(PickListItem entity)
        {
            this.SendPropertyChanging();
            entity.PickList = null;
        }
        
        /// <summary>
        /// Entity-independent identifier from the base class. Reading or writing it goes straight
        /// to PickListPK, including the change check and the events.
        /// </summary>
        public override int Id 
        {
            set 
            {
                PickListPK = value;
            }
            get { return PickListPK; }
        }

        /// <summary>
        /// Lookup of display text per status, filled by the caller. StatusText depends on it and
        /// returns an empty string while it is null.
        /// </summary>
        public Dictionary<PickListStatus, string> StatusDictionary { get; set; }

        /// <summary>
        /// Casts between the stored integer and the enum. Any stored number, including one with no
        /// named enum member, converts without error.
        /// </summary>
        public PickListStatus Status
        {
            get { return (PickListStatus)PickListSatus; }
            set { PickListSatus = (int)value; }
        }

        /// <summary>
        /// Another name for the Party association, so assigning Customer also updates CustomerFK
        /// and the party's PickLists.
        /// </summary>
        public Party Customer
        {
            get { return Party; }
            set { Party = value; }
        }

        public string StatusText
        {
            get
            {
                if (StatusDictionary != null)
                {
                    // The dictionary indexer throws KeyNotFoundException when the current Status
                    // has no entry. Every status that can be stored therefore needs a text in the
                    // dictionary.
                    return StatusDictionary[Status];
                }
                return "";
            }
        }

        /// <summary>
        /// Sums TotalWeight over the given items and writes the total only when it differs from the
        /// stored value. For example, items weighing 2.5 and 1.25 give 3.75; if TotalWeight is
        /// already 3.75, neither it nor IsChanged is touched. An empty list gives 0, and a null
        /// list or null item makes the loop throw.
        /// </summary>
        public static void CalculateTotalWeight(PickList pickList, List<PickListItem> items)
        {
            decimal totalWeight = 0;
            foreach (PickListItem pickListItem in items)
            {
                totalWeight += pickListItem.TotalWeight;
            }
            if (pickList.TotalWeight != totalWeight)
            {
                pickList.TotalWeight = totalWeight;
                // IsChanged is set only alongside a real change in weight, so recalculating an
                // unchanged list does not flag the entity.
                pickList.IsChanged = true;
            }
        }

        /// <summary>
        /// Assigning a new working list also resets the deletion record. Items deleted before the
        /// assignment are dropped from DeletedPickListItemList, and a null list leaves
        /// DeletedPickListItemList null as well.
        /// </summary>
        public ObservableCollection<PickListItem> PickListItemList
        {
            get { return _pickListItemList; }
            set
            {
                _pickListItemList = value;
                if (_pickListItemList != null)
                {
                    // A fresh empty list starts the deletion record for the newly assigned working
                    // list.
                    _deletedPickListItemList = new ObservableCollection<PickListItem>();
                }
                else
                {
                    // With a null deleted list, DeletePickListItem throws on its first line. A
                    // non-null working list has to be assigned before items can be deleted.
                    _deletedPickListItemList = null;
                }
            }
        }

        public ObservableCollection<PickListItem> DeletedPickListItemList
        {
            get { return _deletedPickListItemList; }
        }

        /// <summary>
        /// Adds only to the working list. The item does not appear in the mapped PickListItems set
        /// and DeletedPickListItemList is unchanged.
        /// </summary>
        public void AddPickListItem(PickListItem pickListItem)
        {
            PickListItemList.Add(pickListItem);
        }

        /// <summary>
        /// Puts newPickListItem at the position oldPickListItem held, so order is kept. For
        /// example, replacing the second of three items leaves the new item at index 1.
        /// </summary>
        public void ReplacePickListItem(PickListItem oldPickListItem, PickListItem newPickListItem)
        {
            // IndexOf returns -1 when the old item is not in the working list, and RemoveAt(-1)
            // then throws ArgumentOutOfRangeException. The old item must therefore be present.
            int index = PickListItemList.IndexOf(oldPickListItem);
            PickListItemList.RemoveAt(index);
            // The old item is also removed from the mapped set only while its Id is 0. An item
            // with any other Id stays in PickListItems, and the old item is not added to
            // DeletedPickListItemList.
            if (oldPickListItem.Id == 0 && PickListItems != null)
            {
                PickListItems.Remove(oldPickListItem);
            }
            PickListItemList.Insert(index, newPickListItem);
        }
        
        /// <summary>
        /// Moves an item from the working list into the deletion record. The item is recorded as
        /// deleted even when it was not in the working list, because Remove on the collection
        /// simply returns false in that case.
        /// </summary>
        public void DeletePickListItem(PickListItem pickListItem)
        {
            DeletedPickListItemList.Add(pickListItem);
            PickListItemList.Remove(pickListItem);
            // An item whose Id is 0 is also taken out of the mapped PickListItems set, which
            // detaches it and sets its PickList to null. An item with any other Id is left in the
            // set and is tracked only through DeletedPickListItemList.
            if (pickListItem.Id == 0 && PickListItems != null)
            {
                PickListItems.Remove(pickListItem);
            }
        }
    }
}
