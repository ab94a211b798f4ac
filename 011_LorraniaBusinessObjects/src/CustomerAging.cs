/*
 * Maps one row of dbo.CustomerAging to an object that LINQ to SQL can query, track and save, and
 * that bound views can watch. Every column setter returns early on an equal value. Otherwise it
 * raises PropertyChanging before the write and PropertyChanged with the property name after it, so
 * the DataContext and the UI see the same change. Each nullable foreign-key int is kept in step
 * with its EntityRef association: the association setters write the key field directly, and the
 * key setters refuse to run once the reference is loaded or assigned. Applied payments live in two
 * places, the mapped CustomerPaymentApplies set and a separate observable working list with a
 * companion list of deleted entries. The add, replace and delete helpers edit the working list
 * first and touch the mapped set only for entries whose Id is 0.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace Lorrania.BusinessObjects
{
    /// <summary>
    /// Each property below carries its own column or association mapping, and the Id override
    /// exposes the identity key to BusinessEntityBase callers.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.CustomerAging")]
    public class CustomerAging : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// One shared instance serves every PropertyChanging event, so handlers get an empty
        /// property name and cannot tell which member is about to change; only the PropertyChanged
        /// that follows names it.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        /// <summary>
        /// Holds the identity key, which is 0 on a new object until an insert brings back the
        /// database value.
        /// </summary>
        private int _CustomerAgingPK;

        /// <summary>
        /// Column behind both CustomerFK and the Party association; once Party is loaded or
        /// assigned, this value changes only through Party or Customer.
        /// </summary>
        private System.Nullable<int> _CustomerFK;

        private System.Nullable<int> _DivisionFK;

        private System.Nullable<int> _InvoiceFK;

        private System.Nullable<int> _TermFK;

        private System.Nullable<int> _GeneralJournalEntryLineFK;

        private System.Nullable<bool> _Paid;

        private string _CustomerName;

        private string _PurchaseOrderNumber;

        private System.Nullable<System.DateTime> _DateStamp;

        private System.Nullable<System.DateTime> _DiscountDate;

        private System.Nullable<System.DateTime> _DueDate;

        private System.Nullable<System.DateTime> _PromiseDate;

        private System.Nullable<System.DateTime> _ShipDate;

        /// <summary>
        /// The five amount fields map to Decimal(17,5) columns, 12 digits before the point and 5
        /// after, so 123456789012.12345 fits while a 13-digit whole part does not.
        /// </summary>
        private System.Nullable<decimal> _GrossAmount;

        private System.Nullable<decimal> _NetAmount;

        private System.Nullable<decimal> _DiscountAmount;

        private System.Nullable<decimal> _AppliedAmount;

        private System.Nullable<decimal> _ReceivedAmount;

        private string _Comment;

        /// <summary>
        /// Row version that the database changes on each write; LINQ to SQL compares it on update
        /// and delete to detect that the row changed since it was read.
        /// </summary>
        private System.Data.Linq.Binary _LastAccess;

        /// <summary>
        /// Mapped child rows; the constructor creates this set with callbacks so that each add or
        /// remove also sets or clears the child's CustomerAging.
        /// </summary>
        private EntitySet<CustomerPaymentApply> _CustomerPaymentApplies;

        /// <summary>
        /// Each EntityRef holds a lazily loaded parent, and its HasLoadedOrAssignedValue is what
        /// blocks the matching key setter.
        /// </summary>
        private EntityRef<Division> _Division;

        private EntityRef<GeneralJournalEntryLine> _GeneralJournalEntryLine;

        private EntityRef<Invoice> _Invoice;

        private EntityRef<Party> _Party;

        private EntityRef<Term> _Term;

        /// <summary>
        /// Forwards to CustomerAgingPK, so setting Id runs the same change notifications as setting
        /// the key itself.
        /// </summary>
        public override int Id { get { return CustomerAgingPK; } set { CustomerAgingPK = value; } }

        /// <summary>
        /// Second name for Party: reads and writes go through the Party setter, which keeps
        /// CustomerFK and the customer's CustomerAgings collection in step.
        /// </summary>
        public Party Customer 
        { 
            get 
            { 
                return this.Party; 
            } 
            set 
            { 
                this.Party = value; 
            } 
        }

        /// <summary>
        /// Working list that the helpers below edit; it starts empty and nothing in this class
        /// fills it from CustomerPaymentApplies.
        /// </summary>
        private ObservableCollection<CustomerPaymentApply> _customerPaymentApplyList = new ObservableCollection<CustomerPaymentApply>();

        /// <summary>
        /// Collects entries passed to DeleteCustomerPaymentApply, including ones that stay in
        /// CustomerPaymentApplies because their Id is not 0.
        /// </summary>
        private ObservableCollection<CustomerPaymentApply> _deletedCustomerPaymentApplyList = new ObservableCollection<CustomerPaymentApply>();

        public ObservableCollection<CustomerPaymentApply> CustomerPaymentApplyList
        {
            get
            {
                return _customerPaymentApplyList;
            }
            // Setting the working list also drops every recorded deletion: a non-null list gets a
            // fresh empty deleted list, while null leaves both lists null. In that state the add,
            // replace and delete helpers throw NullReferenceException until a list is set again.
            set
            {
                _customerPaymentApplyList = value;
                if (_customerPaymentApplyList != null)
                {
                    _deletedCustomerPaymentApplyList = new ObservableCollection<CustomerPaymentApply>();
                }
                else
                {
                    _deletedCustomerPaymentApplyList = null;
                }
            } 
        }

        /// <summary>
        /// Has no setter, yet it returns a new object whenever CustomerPaymentApplyList is set, so
        /// anyone holding the old instance stops seeing later deletions.
        /// </summary>
        public ObservableCollection<CustomerPaymentApply> DeletedCustomerPaymentApplyList
        {
            get
            {
                return _deletedCustomerPaymentApplyList;
            }
        }

        /// <summary>
        /// Appends to the working list only; the mapped CustomerPaymentApplies set and the entry's
        /// CustomerAging are left as they are.
        /// </summary>
        public void AddCustomerPaymentApply(CustomerPaymentApply customerPaymentApply)
        {
            this.CustomerPaymentApplyList.Add(customerPaymentApply);
        }

        /// <summary>
        /// Keeps the position of the swapped entry: with list [A, B, C], replacing B by D removes
        /// at 1 and inserts at 1, giving [A, D, C]. IndexOf returns -1 when the old entry is
        /// absent, and RemoveAt(-1) then throws ArgumentOutOfRangeException before anything
        /// changes, so the old entry must be in the working list.
        /// </summary>
        public void ReplaceCustomerPaymentApply(CustomerPaymentApply oldCustomerPaymentApply, CustomerPaymentApply newCustomerPaymentApply)
        {
            int index = this.CustomerPaymentApplyList.IndexOf(oldCustomerPaymentApply);
            this.CustomerPaymentApplyList.RemoveAt(index);
            // Only an entry whose Id is 0 leaves the mapped set, and that removal runs
            // detach_CustomerPaymentApplies, which sets its CustomerAging to null. An entry with
            // any other Id stays in CustomerPaymentApplies, and the new entry is never added to
            // that set here.
            if (oldCustomerPaymentApply.Id == 0 && this.CustomerPaymentApplies != null)
            {
                this.CustomerPaymentApplies.Remove(oldCustomerPaymentApply);
            }
            this.CustomerPaymentApplyList.Insert(index, newCustomerPaymentApply);
        }

        /// <summary>
        /// Records the entry as deleted before dropping it from the working list. Remove returns
        /// false and changes nothing if the entry was not there, yet the entry is still recorded,
        /// and calling this twice records it twice.
        /// </summary>
        public void DeleteCustomerPaymentApply(CustomerPaymentApply customerPaymentApply)
        {
            this.DeletedCustomerPaymentApplyList.Add(customerPaymentApply);
            this.CustomerPaymentApplyList.Remove(customerPaymentApply);
            // The same Id rule as in ReplaceCustomerPaymentApply applies: a zero-Id entry also
            // leaves the mapped set, and a saved one stays there and is known only through
            // DeletedCustomerPaymentApplyList.
            if (customerPaymentApply.Id == 0 && this.CustomerPaymentApplies != null)
            {
                this.CustomerPaymentApplies.Remove(customerPaymentApply);
            }
        }

        /// <summary>
        /// Wires the EntitySet to this object's attach and detach callbacks, and starts every
        /// EntityRef with nothing assigned, so the key setters may run until a parent is read or
        /// set.
        /// </summary>
        public CustomerAging()
        {
            this._CustomerPaymentApplies = new EntitySet<CustomerPaymentApply>(new Action<CustomerPaymentApply>(this.attach_CustomerPaymentApplies), new Action<CustomerPaymentApply>(this.detach_CustomerPaymentApplies));
            this._Division = default(EntityRef<Division>);
            this._GeneralJournalEntryLine = default(EntityRef<GeneralJournalEntryLine>);
            this._Invoice = default(EntityRef<Invoice>);
            this._Party = default(EntityRef<Party>);
            this._Term = default(EntityRef<Term>);
        }

        /// <summary>
        /// Identity primary key: the database assigns it on insert, and AutoSync.OnInsert copies it
        /// back after SubmitChanges. UpdateCheck.Never on this and every other column leaves
        /// LastAccess as the only value compared when saving.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CustomerAgingPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
        public int CustomerAgingPK
        {
            get
            {
                return this._CustomerAgingPK;
            }
            set
            {
                // An equal value returns without events, so neither the DataContext nor bound
                // views see a change that did not happen.
                if ((this._CustomerAgingPK != value))
                {
                    this.SendPropertyChanging();
                    this._CustomerAgingPK = value;
                    this.SendPropertyChanged("CustomerAgingPK");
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
                    // Throws ForeignKeyReferenceAlreadyHasValueException when Party has been
                    // loaded or assigned, even by reading Customer through a loading DataContext;
                    // to change the customer at that point, set Party or Customer, which rewrites
                    // this key.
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
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DivisionFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<int> DivisionFK
        {
            get
            {
                return this._DivisionFK;
            }
            set
            {
                if ((this._DivisionFK != value))
                {
                    // Same guard as CustomerFK, tied to the Division reference; TermFK, InvoiceFK
                    // and GeneralJournalEntryLineFK follow the same rule with their own
                    // references.
                    if (this._Division.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._DivisionFK = value;
                    this.SendPropertyChanged("DivisionFK");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InvoiceFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<int> InvoiceFK
        {
            get
            {
                return this._InvoiceFK;
            }
            set
            {
                if ((this._InvoiceFK != value))
                {
                    if (this._Invoice.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._InvoiceFK = value;
                    this.SendPropertyChanged("InvoiceFK");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TermFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<int> TermFK
        {
            get
            {
                return this._TermFK;
            }
            set
            {
                if ((this._TermFK != value))
                {
                    if (this._Term.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._TermFK = value;
                    this.SendPropertyChanged("TermFK");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GeneralJournalEntryLineFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<int> GeneralJournalEntryLineFK
        {
            get
            {
                return this._GeneralJournalEntryLineFK;
            }
            set
            {
                if ((this._GeneralJournalEntryLineFK != value))
                {
                    if (this._GeneralJournalEntryLine.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._GeneralJournalEntryLineFK = value;
                    this.SendPropertyChanged("GeneralJournalEntryLineFK");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Paid", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<bool> Paid
        {
            get
            {
                return this._Paid;
            }
            set
            {
                // Nullable comparison treats null and false as different, so going from null to
                // false raises both events, while null to null raises none.
                if ((this._Paid != value))
                {
                    this.SendPropertyChanging();
                    this._Paid = value;
                    this.SendPropertyChanged("Paid");
                }
            }
        }
        
        /// <summary>
        /// Stored in an NVarChar(50) column independently of Party; setting Party or CustomerFK
        /// never updates this text.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CustomerName", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
        public string CustomerName
        {
            get
            {
                return this._CustomerName;
            }
            set
            {
                if ((this._CustomerName != value))
                {
                    this.SendPropertyChanging();
                    this._CustomerName = value;
                    this.SendPropertyChanged("CustomerName");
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
        
        /// <summary>
        /// The date columns below compare as nullable values: two nulls are equal, and a null
        /// against any date counts as a change.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateStamp", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<System.DateTime> DateStamp
        {
            get
            {
                return this._DateStamp;
            }
            set
            {
                if ((this._DateStamp != value))
                {
                    this.SendPropertyChanging();
                    this._DateStamp = value;
                    this.SendPropertyChanged("DateStamp");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DiscountDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<System.DateTime> DiscountDate
        {
            get
            {
                return this._DiscountDate;
            }
            set
            {
                if ((this._DiscountDate != value))
                {
                    this.SendPropertyChanging();
                    this._DiscountDate = value;
                    this.SendPropertyChanged("DiscountDate");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DueDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<System.DateTime> DueDate
        {
            get
            {
                return this._DueDate;
            }
            set
            {
                if ((this._DueDate != value))
                {
                    this.SendPropertyChanging();
                    this._DueDate = value;
                    this.SendPropertyChanged("DueDate");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PromiseDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<System.DateTime> PromiseDate
        {
            get
            {
                return this._PromiseDate;
            }
            set
            {
                if ((this._PromiseDate != value))
                {
                    this.SendPropertyChanging();
                    this._PromiseDate = value;
                    this.SendPropertyChanged("PromiseDate");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ShipDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<System.DateTime> ShipDate
        {
            get
            {
                return this._ShipDate;
            }
            set
            {
                if ((this._ShipDate != value))
                {
                    this.SendPropertyChanging();
                    this._ShipDate = value;
                    this.SendPropertyChanged("ShipDate");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GrossAmount", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<decimal> GrossAmount
        {
            get
            {
                return this._GrossAmount;
            }
            set
            {
                // Decimal equality ignores trailing zeros, so setting 10.5m where 10.50m is stored
                // raises no events and keeps the old scale.
                if ((this._GrossAmount != value))
                {
                    this.SendPropertyChanging();
                    this._GrossAmount = value;
                    this.SendPropertyChanged("GrossAmount");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NetAmount", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<decimal> NetAmount
        {
            get
            {
                return this._NetAmount;
            }
            set
            {
                if ((this._NetAmount != value))
                {
                    this.SendPropertyChanging();
                    this._NetAmount = value;
                    this.SendPropertyChanged("NetAmount");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DiscountAmount", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<decimal> DiscountAmount
        {
            get
            {
                return this._DiscountAmount;
            }
            set
            {
                if ((this._DiscountAmount != value))
                {
                    this.SendPropertyChanging();
                    this._DiscountAmount = value;
                    this.SendPropertyChanged("DiscountAmount");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AppliedAmount", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<decimal> AppliedAmount
        {
            get
            {
                return this._AppliedAmount;
            }
            set
            {
                if ((this._AppliedAmount != value))
                {
                    this.SendPropertyChanging();
                    this._AppliedAmount = value;
                    this.SendPropertyChanged("AppliedAmount");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ReceivedAmount", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<decimal> ReceivedAmount
        {
            get
            {
                return this._ReceivedAmount;
            }
            set
            {
                if ((this._ReceivedAmount != value))
                {
                    this.SendPropertyChanging();
                    this._ReceivedAmount = value;
                    this.SendPropertyChanged("ReceivedAmount");
                }
            }
        }
        
        /// <summary>
        /// NVarChar(MAX) column, so unlike CustomerName and PurchaseOrderNumber this text has no
        /// fixed length limit.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Comment", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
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
        /// Database-generated rowversion that AutoSync.Always reloads after every insert and
        /// update; as the version member, it makes a save fail with ChangeConflictException when
        /// the row's version no longer matches.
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

        /// <summary>
        /// One-to-many link that matches CustomerAgingPK against the child's CustomerAgingFK.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="CustomerAging_CustomerPaymentApply", Storage="_CustomerPaymentApplies", ThisKey="CustomerAgingPK", OtherKey="CustomerAgingFK")]
        public EntitySet<CustomerPaymentApply> CustomerPaymentApplies
        {
            get
            {
                return this._CustomerPaymentApplies;
            }
            set
            {
                // Assign replaces the contents of the existing EntitySet rather than the instance,
                // so the attach and detach callbacks from the constructor stay in force.
                this._CustomerPaymentApplies.Assign(value);
            }
        }
        
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="Division_CustomerAging", Storage="_Division", ThisKey="DivisionFK", OtherKey="DivisionPK", IsForeignKey=true)]
        public Division Division
        {
            get
            {
                return this._Division.Entity;
            }
            set
            {
                Division previousValue = this._Division.Entity;
                // Runs when the parent differs, or when nothing has been loaded or assigned yet,
                // so even assigning null to an unloaded reference marks it assigned and clears
                // DivisionFK.
                if (((previousValue != value) 
                            || (this._Division.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        // Entity is cleared before the old parent's collection is edited, so if
                        // that collection's handlers set this property back to null, the repeated
                        // call finds no change and does not recurse.
                        this._Division.Entity = null;
                        previousValue.CustomerAgings.Remove(this);
                    }
                    this._Division.Entity = value;
                    if ((value != null))
                    {
                        value.CustomerAgings.Add(this);
                        // The key field is written directly because the DivisionFK setter would
                        // throw now that the reference is assigned; for a Division with DivisionPK
                        // 7, DivisionFK becomes 7, and assigning null sets it to null.
                        this._DivisionFK = value.DivisionPK;
                    }
                    else
                    {
                        this._DivisionFK = default(Nullable<int>);
                    }
                    this.SendPropertyChanged("Division");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="GeneralJournalEntryLine_CustomerAging", Storage="_GeneralJournalEntryLine", ThisKey="GeneralJournalEntryLineFK", OtherKey="GeneralJournalEntryLinePK", IsForeignKey=true)]
        public GeneralJournalEntryLine GeneralJournalEntryLine
        {
            get
            {
                return this._GeneralJournalEntryLine.Entity;
            }
            set
            {
                GeneralJournalEntryLine previousValue = this._GeneralJournalEntryLine.Entity;
                // Same sequence as Division: notify, unlink from the old line, link to the new
                // one, then copy its key or clear it.
                if (((previousValue != value) 
                            || (this._GeneralJournalEntryLine.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._GeneralJournalEntryLine.Entity = null;
                        previousValue.CustomerAgings.Remove(this);
                    }
                    this._GeneralJournalEntryLine.Entity = value;
                    if ((value != null))
                    {
                        value.CustomerAgings.Add(this);
                        // For a line whose GeneralJournalEntryLinePK is 40,
                        // GeneralJournalEntryLineFK becomes 40 without passing through its
                        // throwing setter.
                        this._GeneralJournalEntryLineFK = value.GeneralJournalEntryLinePK;
                    }
                    else
                    {
                        this._GeneralJournalEntryLineFK = default(Nullable<int>);
                    }
                    this.SendPropertyChanged("GeneralJournalEntryLine");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="Invoice_CustomerAging", Storage="_Invoice", ThisKey="InvoiceFK", OtherKey="InvoicePK", IsForeignKey=true)]
        public Invoice Invoice
        {
            get
            {
                return this._Invoice.Entity;
            }
            set
            {
                Invoice previousValue = this._Invoice.Entity;
                if (((previousValue != value) 
                            || (this._Invoice.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._Invoice.Entity = null;
                        previousValue.CustomerAgings.Remove(this);
                    }
                    this._Invoice.Entity = value;
                    if ((value != null))
                    {
                        value.CustomerAgings.Add(this);
                        // For an Invoice with InvoicePK 15, InvoiceFK becomes 15, and this row is
                        // added to that invoice's CustomerAgings.
                        this._InvoiceFK = value.InvoicePK;
                    }
                    else
                    {
                        this._InvoiceFK = default(Nullable<int>);
                    }
                    this.SendPropertyChanged("Invoice");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="Party_CustomerAging", Storage="_Party", ThisKey="CustomerFK", OtherKey="PartyPK", IsForeignKey=true)]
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
                        previousValue.CustomerAgings.Remove(this);
                    }
                    this._Party.Entity = value;
                    if ((value != null))
                    {
                        value.CustomerAgings.Add(this);
                        // The key goes into _CustomerFK, the column behind CustomerFK; a Party
                        // with PartyPK 12 leaves CustomerFK at 12, while CustomerName keeps its
                        // old text.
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
        
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="Term_CustomerAging", Storage="_Term", ThisKey="TermFK", OtherKey="TermPK", IsForeignKey=true)]
        public Term Term
        {
            get
            {
                return this._Term.Entity;
            }
            set
            {
                Term previousValue = this._Term.Entity;
                if (((previousValue != value) 
                            || (this._Term.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._Term.Entity = null;
                        previousValue.CustomerAgings.Remove(this);
                    }
                    this._Term.Entity = value;
                    if ((value != null))
                    {
                        value.CustomerAgings.Add(this);
                        // For a Term with TermPK 3, TermFK becomes 3, and assigning null clears
                        // TermFK so the row has no payment term.
                        this._TermFK = value.TermPK;
                    }
                    else
                    {
                        this._TermFK = default(Nullable<int>);
                    }
                    this.SendPropertyChanged("Term");
                }
            }
        }
        
        public event PropertyChangingEventHandler PropertyChanging;
        
        public event PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Called before each write, including child attach and detach; LINQ to SQL uses this event
        /// to copy a tracked object's original values, so a field written without it can be missed
        /// by SubmitChanges.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }
        
        /// <summary>
        /// Creates a new argument for each call carrying the property name, which bound controls
        /// match on to refresh just that value.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        
        /// <summary>
        /// Called by the EntitySet when a child is added to CustomerPaymentApplies; it raises
        /// PropertyChanging on this object, then points the child back at it.
        /// </summary>
        private void attach_CustomerPaymentApplies(CustomerPaymentApply entity)
        {
            this.SendPropertyChanging();
            entity.CustomerAging = this;
        }
        
        /// <summary>
        /// Called when a child leaves the set, including through the zero-Id removals in
        /// ReplaceCustomerPaymentApply and DeleteCustomerPaymentApply; it clears the child's
        /// CustomerAging.
        /// </summary>
        private void detach_CustomerPaymentApplies(CustomerPaymentApply entity)
        {
            this.SendPropertyChanging();
            entity.CustomerAging = null;
        }
    }
}
