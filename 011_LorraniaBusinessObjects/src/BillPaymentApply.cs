/*
 * Maps one row of the BillPaymentApply table through LINQ to SQL and adds working state for
 * editing its applied credits. Each stored field sits behind a property that raises change
 * notices. Foreign key properties refuse direct edits once the matching parent is loaded or
 * assigned. Association properties keep both ends of each link and the key field in step. Two
 * calculated properties read the linked SupplierAging record to give the balance still open and a
 * discount from its term. The credit helpers edit an ObservableCollection kept beside the mapped
 * credit set and touch the mapped set only for credits whose Id is 0.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;
using System.Collections.ObjectModel;


namespace Lorrania.BusinessObjects
{
    [Table(Name = "dbo.BillPaymentApply")]
    public partial class BillPaymentApply : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// Working list that the helper methods at the end of the class edit; it is not mapped and
        /// is separate from the BillPaymentApplyCredits set, so adding a credit here does not
        /// attach it to this row.
        /// </summary>
        private ObservableCollection<BillPaymentApplyCredit> _billPaymentApplyCreditList =
            new ObservableCollection<BillPaymentApplyCredit>();

        /// <summary>
        /// Companion list that the BillPaymentApplyCreditList setter resets to a new empty list, or
        /// to null when the working list itself is set to null.
        /// </summary>
        private ObservableCollection<BillPaymentApplyCredit> _deletedBillPaymentApplyCreditList =
            new ObservableCollection<BillPaymentApplyCredit>();

        /// <summary>
        /// One shared instance with an empty property name is passed on every PropertyChanging
        /// event, so no new args object is made per change; the empty name tells listeners such as
        /// the LINQ to SQL change tracker that the entity as a whole is about to change.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
        private int _BillPaymentApplyPK;

        private Nullable<int> _BillPaymentFK;

        private Nullable<int> _BillPaymentCheckFK;

        private Nullable<int> _SupplierAgingFK;

        private Nullable<int> _ExpenseAccountFK;

        private Nullable<int> _DiscountAccountFK;

        private Nullable<int> _CustomerFK;

        private Nullable<decimal> _PaymentAmount;

        private Nullable<decimal> _DiscountAmount;

        private Nullable<System.DateTime> _DiscountDate;

        private Nullable<decimal> _CreditAmount;

        private string _Memo;

        private Nullable<bool> _Void;

        private System.Data.Linq.Binary _LastAccess;

        /// <summary>
        /// Child rows whose BillPaymentApplyFK equals this row's BillPaymentApplyPK, loaded on
        /// demand when a data context is attached.
        /// </summary>
        private EntitySet<BillPaymentApplyCredit> _BillPaymentApplyCredits;

        private EntitySet<GeneralLedgerDetail> _GeneralLedgerDetails;

        /// <summary>
        /// Each EntityRef holds the parent row for one foreign key field; its
        /// HasLoadedOrAssignedValue flag decides whether that key field may still be set directly.
        /// </summary>
        private EntityRef<BillPayment> _BillPayment;

        private EntityRef<BillPaymentCheck> _BillPaymentCheck;

        /// <summary>
        /// Parent account reached through DiscountAccountFK.
        /// </summary>
        private EntityRef<GeneralLedgerAccount> _GeneralLedgerAccount;

        /// <summary>
        /// Parent account reached through ExpenseAccountFK, a second link to the same
        /// GeneralLedgerAccount table.
        /// </summary>
        private EntityRef<GeneralLedgerAccount> _GeneralLedgerAccount1;

        /// <summary>
        /// Parent reached through CustomerFK.
        /// </summary>
        private EntityRef<Party> _Party;

        private EntityRef<SupplierAging> _SupplierAging;

        public BillPaymentApply()
        {
            // The two callbacks run whenever an entity is added to or removed from the set,
            // setting or clearing the child's back-reference so both sides stay consistent without
            // extra calls.
            this._BillPaymentApplyCredits = new EntitySet<BillPaymentApplyCredit>(new Action<BillPaymentApplyCredit>(this.attach_BillPaymentApplyCredits), new Action<BillPaymentApplyCredit>(this.detach_BillPaymentApplyCredits));
            this._GeneralLedgerDetails = new EntitySet<GeneralLedgerDetail>(new Action<GeneralLedgerDetail>(this.attach_GeneralLedgerDetails), new Action<GeneralLedgerDetail>(this.detach_GeneralLedgerDetails));
            // A default EntityRef has nothing loaded or assigned, so each key field can be set
            // directly until its parent is loaded or assigned.
            this._BillPayment = default(EntityRef<BillPayment>);
            this._BillPaymentCheck = default(EntityRef<BillPaymentCheck>);
            this._GeneralLedgerAccount = default(EntityRef<GeneralLedgerAccount>);
            this._GeneralLedgerAccount1 = default(EntityRef<GeneralLedgerAccount>);
            this._Party = default(EntityRef<Party>);
            this._SupplierAging = default(EntityRef<SupplierAging>);
        }

        /// <summary>
        /// The database generates this identity on insert, and AutoSync.OnInsert copies it back
        /// into the field after SubmitChanges; until then it stays 0.
        /// </summary>
        [Column(Storage = "_BillPaymentApplyPK", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true, UpdateCheck = UpdateCheck.Never)]
        public int BillPaymentApplyPK
        {
            get
            {
                return this._BillPaymentApplyPK;
            }
            set
            {
                // The equality check skips notices and hooks when the value is unchanged, so
                // assigning the same key twice does not mark the entity as changed.
                if ((this._BillPaymentApplyPK != value))
                {
                    // The Changing hook and PropertyChanging fire before the field is written, so
                    // the change tracker can take a copy of the old values; PropertyChanged and
                    // the Changed hook fire after.
                    this.OnBillPaymentApplyPKChanging(value);
                    this.SendPropertyChanging();
                    this._BillPaymentApplyPK = value;
                    this.SendPropertyChanged("BillPaymentApplyPK");
                    this.OnBillPaymentApplyPKChanged();
                }
            }
        }

        [Column(Storage = "_BillPaymentFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
        public Nullable<int> BillPaymentFK
        {
            get
            {
                return this._BillPaymentFK;
            }
            set
            {
                if ((this._BillPaymentFK != value))
                {
                    // Once BillPayment has been loaded or assigned, the key may change only
                    // through that property. Setting BillPaymentFK from 5 to 6 at that point
                    // throws ForeignKeyReferenceAlreadyHasValueException, and the field keeps 5.
                    if (this._BillPayment.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.OnBillPaymentFKChanging(value);
                    this.SendPropertyChanging();
                    this._BillPaymentFK = value;
                    this.SendPropertyChanged("BillPaymentFK");
                    this.OnBillPaymentFKChanged();
                }
            }
        }

        [Column(Storage = "_BillPaymentCheckFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
        public Nullable<int> BillPaymentCheckFK
        {
            get
            {
                return this._BillPaymentCheckFK;
            }
            set
            {
                if ((this._BillPaymentCheckFK != value))
                {
                    // Same rule as BillPaymentFK, guarded by the BillPaymentCheck reference.
                    if (this._BillPaymentCheck.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.OnBillPaymentCheckFKChanging(value);
                    this.SendPropertyChanging();
                    this._BillPaymentCheckFK = value;
                    this.SendPropertyChanged("BillPaymentCheckFK");
                    this.OnBillPaymentCheckFKChanged();
                }
            }
        }

        [Column(Storage = "_SupplierAgingFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
        public Nullable<int> SupplierAgingFK
        {
            get
            {
                return this._SupplierAgingFK;
            }
            set
            {
                if ((this._SupplierAgingFK != value))
                {
                    // Same rule, guarded by the SupplierAging reference.
                    if (this._SupplierAging.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.OnSupplierAgingFKChanging(value);
                    this.SendPropertyChanging();
                    this._SupplierAgingFK = value;
                    this.SendPropertyChanged("SupplierAgingFK");
                    this.OnSupplierAgingFKChanged();
                }
            }
        }

        [Column(Storage = "_ExpenseAccountFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
        public Nullable<int> ExpenseAccountFK
        {
            get
            {
                return this._ExpenseAccountFK;
            }
            set
            {
                if ((this._ExpenseAccountFK != value))
                {
                    // The expense key is guarded by _GeneralLedgerAccount1, not
                    // _GeneralLedgerAccount, because GeneralLedgerAccount1 is the association
                    // mapped through ExpenseAccountFK.
                    if (this._GeneralLedgerAccount1.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.OnExpenseAccountFKChanging(value);
                    this.SendPropertyChanging();
                    this._ExpenseAccountFK = value;
                    this.SendPropertyChanged("ExpenseAccountFK");
                    this.OnExpenseAccountFKChanged();
                }
            }
        }

        [Column(Storage = "_DiscountAccountFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
        public Nullable<int> DiscountAccountFK
        {
            get
            {
                return this._DiscountAccountFK;
            }
            set
            {
                if ((this._DiscountAccountFK != value))
                {
                    // The discount key is guarded by _GeneralLedgerAccount, the association mapped
                    // through DiscountAccountFK.
                    if (this._GeneralLedgerAccount.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.OnDiscountAccountFKChanging(value);
                    this.SendPropertyChanging();
                    this._DiscountAccountFK = value;
                    this.SendPropertyChanged("DiscountAccountFK");
                    this.OnDiscountAccountFKChanged();
                }
            }
        }

        [Column(Storage = "_CustomerFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
        public Nullable<int> CustomerFK
        {
            get
            {
                return this._CustomerFK;
            }
            set
            {
                if ((this._CustomerFK != value))
                {
                    // The customer key is guarded by the Party reference, since Party is mapped
                    // through CustomerFK.
                    if (this._Party.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.OnCustomerFKChanging(value);
                    this.SendPropertyChanging();
                    this._CustomerFK = value;
                    this.SendPropertyChanged("CustomerFK");
                    this.OnCustomerFKChanged();
                }
            }
        }

        /// <summary>
        /// Decimal(17,5) keeps five places after the point; the value is nullable and stays null
        /// until set.
        /// </summary>
        [Column(Storage = "_PaymentAmount", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
        public Nullable<decimal> PaymentAmount
        {
            get
            {
                return this._PaymentAmount;
            }
            set
            {
                if ((this._PaymentAmount != value))
                {
                    this.OnPaymentAmountChanging(value);
                    this.SendPropertyChanging();
                    this._PaymentAmount = value;
                    this.SendPropertyChanged("PaymentAmount");
                    this.OnPaymentAmountChanged();
                }
            }
        }

        [Column(Storage = "_DiscountAmount", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
        public Nullable<decimal> DiscountAmount
        {
            get
            {
                return this._DiscountAmount;
            }
            set
            {
                if ((this._DiscountAmount != value))
                {
                    this.OnDiscountAmountChanging(value);
                    this.SendPropertyChanging();
                    this._DiscountAmount = value;
                    this.SendPropertyChanged("DiscountAmount");
                    this.OnDiscountAmountChanged();
                }
            }
        }

        [Column(Storage = "_DiscountDate", DbType = "DateTime", UpdateCheck = UpdateCheck.Never)]
        public Nullable<System.DateTime> DiscountDate
        {
            get
            {
                return this._DiscountDate;
            }
            set
            {
                if ((this._DiscountDate != value))
                {
                    this.OnDiscountDateChanging(value);
                    this.SendPropertyChanging();
                    this._DiscountDate = value;
                    this.SendPropertyChanged("DiscountDate");
                    this.OnDiscountDateChanged();
                }
            }
        }

        [Column(Storage = "_CreditAmount", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
        public Nullable<decimal> CreditAmount
        {
            get
            {
                return this._CreditAmount;
            }
            set
            {
                if ((this._CreditAmount != value))
                {
                    this.OnCreditAmountChanging(value);
                    this.SendPropertyChanging();
                    this._CreditAmount = value;
                    this.SendPropertyChanged("CreditAmount");
                    this.OnCreditAmountChanged();
                }
            }
        }

        /// <summary>
        /// The column holds at most 100 characters.
        /// </summary>
        [Column(Storage = "_Memo", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
        public string Memo
        {
            get
            {
                return this._Memo;
            }
            set
            {
                if ((this._Memo != value))
                {
                    this.OnMemoChanging(value);
                    this.SendPropertyChanging();
                    this._Memo = value;
                    this.SendPropertyChanged("Memo");
                    this.OnMemoChanged();
                }
            }
        }

        /// <summary>
        /// Null and false are distinct here: a lifted comparison of null with false is unequal, so
        /// moving between them counts as a change and raises notices.
        /// </summary>
        [Column(Storage = "_Void", DbType = "Bit", UpdateCheck = UpdateCheck.Never)]
        public Nullable<bool> Void
        {
            get
            {
                return this._Void;
            }
            set
            {
                if ((this._Void != value))
                {
                    this.OnVoidChanging(value);
                    this.SendPropertyChanging();
                    this._Void = value;
                    this.SendPropertyChanged("Void");
                    this.OnVoidChanged();
                }
            }
        }

        /// <summary>
        /// Storage names the field, so LINQ to SQL writes loaded and synced values straight into it
        /// without running this setter or its hooks. IsVersion makes updates and deletes compare
        /// this rowversion, so a row changed elsewhere since loading raises
        /// ChangeConflictException, and AutoSync.Always reloads it after each insert and update.
        /// </summary>
        [Column(Storage = "_LastAccess", AutoSync = AutoSync.Always, DbType = "rowversion", IsDbGenerated = true, IsVersion = true, UpdateCheck = UpdateCheck.Never)]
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
                    this.OnLastAccessChanging(value);
                    this.SendPropertyChanging();
                    this._LastAccess = value;
                    this.SendPropertyChanged("LastAccess");
                    this.OnLastAccessChanged();
                }
            }
        }

        [Association(Name = "BillPaymentApply_BillPaymentApplyCredit", Storage = "_BillPaymentApplyCredits", ThisKey = "BillPaymentApplyPK", OtherKey = "BillPaymentApplyFK")]
        public EntitySet<BillPaymentApplyCredit> BillPaymentApplyCredits
        {
            get
            {
                return this._BillPaymentApplyCredits;
            }
            set
            {
                // Assign replaces the set's contents with the given items and runs the attach and
                // detach callbacks for items added and removed; the set object itself is kept.
                this._BillPaymentApplyCredits.Assign(value);
            }
        }

        [Association(Name = "BillPaymentApply_GeneralLedgerDetail", Storage = "_GeneralLedgerDetails", ThisKey = "BillPaymentApplyPK", OtherKey = "BillPaymentApplyFK")]
        public EntitySet<GeneralLedgerDetail> GeneralLedgerDetails
        {
            get
            {
                return this._GeneralLedgerDetails;
            }
            set
            {
                this._GeneralLedgerDetails.Assign(value);
            }
        }

        /// <summary>
        /// DeleteRule records the cascade rule in the mapping for the database key; this setter
        /// itself deletes nothing.
        /// </summary>
        [Association(Name = "BillPayment_BillPaymentApply", Storage = "_BillPayment", ThisKey = "BillPaymentFK", OtherKey = "BillPaymentPK", IsForeignKey = true, DeleteRule = "CASCADE")]
        public BillPayment BillPayment
        {
            get
            {
                return this._BillPayment.Entity;
            }
            set
            {
                // Reading Entity can trigger a deferred load of the parent, so previousValue
                // reflects the stored parent when a data context is attached.
                BillPayment previousValue = this._BillPayment.Entity;
                // The second test lets an assignment run when nothing is loaded or assigned. For
                // example, with BillPaymentFK 5, no parent loaded and Entity returning null,
                // setting null still runs and clears the key to null.
                if (((previousValue != value)
                            || (this._BillPayment.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        // The reference is cleared before leaving the old parent's collection. If
                        // that removal sets this property back to null, the nested call finds null
                        // already assigned and returns at once instead of repeating the work.
                        this._BillPayment.Entity = null;
                        previousValue.BillPaymentApplies.Remove(this);
                    }
                    this._BillPayment.Entity = value;
                    if ((value != null))
                    {
                        // Joining the new parent's collection before copying its key leaves both
                        // ends pointing at each other.
                        value.BillPaymentApplies.Add(this);
                        // The field is written directly, bypassing the BillPaymentFK setter, whose
                        // guard would throw now that the reference holds a value.
                        this._BillPaymentFK = value.BillPaymentPK;
                    }
                    else
                    {
                        // Clearing the parent also clears the key, so the row is saved with no
                        // BillPayment.
                        this._BillPaymentFK = default(Nullable<int>);
                    }
                    this.SendPropertyChanged("BillPayment");
                }
            }
        }

        [Association(Name = "BillPaymentCheck_BillPaymentApply", Storage = "_BillPaymentCheck", ThisKey = "BillPaymentCheckFK", OtherKey = "BillPaymentCheckPK", IsForeignKey = true, DeleteRule = "CASCADE")]
        public BillPaymentCheck BillPaymentCheck
        {
            get
            {
                return this._BillPaymentCheck.Entity;
            }
            set
            {
                BillPaymentCheck previousValue = this._BillPaymentCheck.Entity;
                if (((previousValue != value)
                            || (this._BillPaymentCheck.HasLoadedOrAssignedValue == false)))
                {
                    // Same steps as BillPayment: raise changing, leave the old parent, join the
                    // new one, then copy or clear the key field.
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._BillPaymentCheck.Entity = null;
                        previousValue.BillPaymentApplies.Remove(this);
                    }
                    this._BillPaymentCheck.Entity = value;
                    if ((value != null))
                    {
                        value.BillPaymentApplies.Add(this);
                        this._BillPaymentCheckFK = value.BillPaymentCheckPK;
                    }
                    else
                    {
                        this._BillPaymentCheckFK = default(Nullable<int>);
                    }
                    this.SendPropertyChanged("BillPaymentCheck");
                }
            }
        }

        /// <summary>
        /// Mapped through DiscountAccountFK, so this reference is the discount account;
        /// DiscountGeneralLedgerAccount below reads and writes it.
        /// </summary>
        [Association(Name = "GeneralLedgerAccount_BillPaymentApply", Storage = "_GeneralLedgerAccount", ThisKey = "DiscountAccountFK", OtherKey = "GeneralLedgerAccountPK", IsForeignKey = true)]
        public GeneralLedgerAccount GeneralLedgerAccount
        {
            get
            {
                return this._GeneralLedgerAccount.Entity;
            }
            set
            {
                GeneralLedgerAccount previousValue = this._GeneralLedgerAccount.Entity;
                if (((previousValue != value)
                            || (this._GeneralLedgerAccount.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._GeneralLedgerAccount.Entity = null;
                        previousValue.BillPaymentApplies.Remove(this);
                    }
                    this._GeneralLedgerAccount.Entity = value;
                    if ((value != null))
                    {
                        value.BillPaymentApplies.Add(this);
                        this._DiscountAccountFK = value.GeneralLedgerAccountPK;
                    }
                    else
                    {
                        this._DiscountAccountFK = default(Nullable<int>);
                    }
                    this.SendPropertyChanged("GeneralLedgerAccount");
                }
            }
        }

        /// <summary>
        /// Mapped through ExpenseAccountFK and kept in the account's BillPaymentApplies1 collection
        /// rather than BillPaymentApplies, so the two links to the same account table stay apart.
        /// </summary>
        [Association(Name = "GeneralLedgerAccount_BillPaymentApply1", Storage = "_GeneralLedgerAccount1", ThisKey = "ExpenseAccountFK", OtherKey = "GeneralLedgerAccountPK", IsForeignKey = true)]
        public GeneralLedgerAccount GeneralLedgerAccount1
        {
            get
            {
                return this._GeneralLedgerAccount1.Entity;
            }
            set
            {
                GeneralLedgerAccount previousValue = this._GeneralLedgerAccount1.Entity;
                if (((previousValue != value)
                            || (this._GeneralLedgerAccount1.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._GeneralLedgerAccount1.Entity = null;
                        previousValue.BillPaymentApplies1.Remove(this);
                    }
                    this._GeneralLedgerAccount1.Entity = value;
                    if ((value != null))
                    {
                        value.BillPaymentApplies1.Add(this);
                        this._ExpenseAccountFK = value.GeneralLedgerAccountPK;
                    }
                    else
                    {
                        this._ExpenseAccountFK = default(Nullable<int>);
                    }
                    this.SendPropertyChanged("GeneralLedgerAccount1");
                }
            }
        }

        /// <summary>
        /// Mapped through CustomerFK; the Customer property below reads and writes it.
        /// </summary>
        [Association(Name = "Party_BillPaymentApply", Storage = "_Party", ThisKey = "CustomerFK", OtherKey = "PartyPK", IsForeignKey = true)]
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
                        previousValue.BillPaymentApplies.Remove(this);
                    }
                    this._Party.Entity = value;
                    if ((value != null))
                    {
                        value.BillPaymentApplies.Add(this);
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

        /// <summary>
        /// The parent record that AmountDue and SuggestedDiscountAmount read their amounts and term
        /// from.
        /// </summary>
        [Association(Name = "SupplierAging_BillPaymentApply", Storage = "_SupplierAging", ThisKey = "SupplierAgingFK", OtherKey = "SupplierAgingPK", IsForeignKey = true)]
        public SupplierAging SupplierAging
        {
            get
            {
                return this._SupplierAging.Entity;
            }
            set
            {
                SupplierAging previousValue = this._SupplierAging.Entity;
                if (((previousValue != value)
                            || (this._SupplierAging.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._SupplierAging.Entity = null;
                        previousValue.BillPaymentApplies.Remove(this);
                    }
                    this._SupplierAging.Entity = value;
                    if ((value != null))
                    {
                        value.BillPaymentApplies.Add(this);
                        this._SupplierAgingFK = value.SupplierAgingPK;
                    }
                    else
                    {
                        this._SupplierAgingFK = default(Nullable<int>);
                    }
                    this.SendPropertyChanged("SupplierAging");
                }
            }
        }

        #region Partial Methods

        /// <summary>
        /// Partial hooks: any that has no implementing declaration in the partial class is removed
        /// together with its calls, so the setters add no cost for hooks left empty.
        /// </summary>
        partial void OnBillPaymentApplyPKChanging(int value);
        partial void OnBillPaymentApplyPKChanged();

        partial void OnBillPaymentFKChanging(Nullable<int> value);
        partial void OnBillPaymentFKChanged();

        partial void OnBillPaymentCheckFKChanging(Nullable<int> value);
        partial void OnBillPaymentCheckFKChanged();

        partial void OnSupplierAgingFKChanging(Nullable<int> value);
        partial void OnSupplierAgingFKChanged();

        partial void OnExpenseAccountFKChanging(Nullable<int> value);
        partial void OnExpenseAccountFKChanged();

        partial void OnDiscountAccountFKChanging(Nullable<int> value);
        partial void OnDiscountAccountFKChanged();

        partial void OnCustomerFKChanging(Nullable<int> value);
        partial void OnCustomerFKChanged();

        partial void OnPaymentAmountChanging(Nullable<decimal> value);
        partial void OnPaymentAmountChanged();

        partial void OnDiscountAmountChanging(Nullable<decimal> value);
        partial void OnDiscountAmountChanged();

        partial void OnDiscountDateChanging(Nullable<System.DateTime> value);
        partial void OnDiscountDateChanged();

        partial void OnCreditAmountChanging(Nullable<decimal> value);
        partial void OnCreditAmountChanged();

        partial void OnMemoChanging(string value);
        partial void OnMemoChanged();

        partial void OnVoidChanging(Nullable<bool> value);
        partial void OnVoidChanged();

        partial void OnLastAccessChanging(System.Data.Linq.Binary value);

        partial void OnLastAccessChanged();

        #endregion

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// A new args object is made per call so each notice carries the exact property name,
        /// unlike the shared empty one used for PropertyChanging.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Runs when a credit is added to BillPaymentApplyCredits. Raising PropertyChanging on this
        /// parent first lets the tracker record it before the child's back-reference is pointed at
        /// this row.
        /// </summary>
        private void attach_BillPaymentApplyCredits(BillPaymentApplyCredit entity)
        {
            this.SendPropertyChanging();
            entity.BillPaymentApply = this;
        }

        /// <summary>
        /// Runs when a credit is removed from the set and clears the child's back-reference, which
        /// also clears its link to this row.
        /// </summary>
        private void detach_BillPaymentApplyCredits(BillPaymentApplyCredit entity)
        {
            this.SendPropertyChanging();
            entity.BillPaymentApply = null;
        }

        /// <summary>
        /// Same pattern for ledger detail rows: adding one to GeneralLedgerDetails points its
        /// BillPaymentApply at this row.
        /// </summary>
        private void attach_GeneralLedgerDetails(GeneralLedgerDetail entity)
        {
            this.SendPropertyChanging();
            entity.BillPaymentApply = this;
        }

        /// <summary>
        /// Removing a ledger detail from the set clears its BillPaymentApply reference.
        /// </summary>
        private void detach_GeneralLedgerDetails(GeneralLedgerDetail entity)
        {
            this.SendPropertyChanging();
            entity.BillPaymentApply = null;
        }
        
        /// <summary>
        /// Exposes the primary key under the base class's Id; setting it goes through the
        /// BillPaymentApplyPK setter and its notices.
        /// </summary>
        public override int Id
        {
            get
            {
                return BillPaymentApplyPK;
            }
            set
            {
                BillPaymentApplyPK = value;
            }
        }

        /// <summary>
        /// Selected has no Column attribute, so it is never stored; it still raises the change
        /// events so bound views update.
        /// </summary>
        private bool _Selected;
        public bool Selected
        {
            get
            {
                return _Selected;
            }
            set
            {
                if (this._Selected != value)
                {
                    this.SendPropertyChanging();
                    this._Selected = value;
                    this.SendPropertyChanged("Selected");
                }
            }
        }

        /// <summary>
        /// Balance still open on the linked aging record: its NetAmount minus its AppliedAmount.
        /// With NetAmount 500 and AppliedAmount 200 the result is 300. With no SupplierAging the
        /// result is 0, and it goes negative when more has been applied than the net amount.
        /// </summary>
        public decimal AmountDue
        {
            get
            {
                // Both parts start at 0, so a null NetAmount or AppliedAmount counts as nothing
                // rather than making the result null.
                decimal grossAmount = 0;
                decimal appliedAmount = 0;

                if (this.SupplierAging != null)
                {
                    if (this.SupplierAging.NetAmount != null)
                        grossAmount = this.SupplierAging.NetAmount.Value;
                    if (this.SupplierAging.AppliedAmount != null)
                        appliedAmount = this.SupplierAging.AppliedAmount.Value;
                }
                return grossAmount - appliedAmount;
            }
        }

        /// <summary>
        /// Discount suggested from the aging record's term: GrossAmount times DiscountPercentage
        /// over 100. For GrossAmount 1000 and a percentage of 2, 2/100 is 0.02 in decimal and the
        /// result is 20. It uses GrossAmount, not the NetAmount that AmountDue uses, and it does
        /// not look at DiscountDate.
        /// </summary>
        public decimal SuggestedDiscountAmount
        {
            get
            {
                decimal grossAmount = 0;
                decimal discountPercentage = 0;

                if (this.SupplierAging != null)
                {
                    if (this.SupplierAging.GrossAmount != null)
                        grossAmount = this.SupplierAging.GrossAmount.Value;
                    // A null Term or a null DiscountPercentage leaves the percentage at 0, so the
                    // suggestion is 0 even when GrossAmount is set.
                    if (this.SupplierAging.Term != null)
                        if (this.SupplierAging.Term.DiscountPercentage != null)
                            discountPercentage = this.SupplierAging.Term.DiscountPercentage.Value;
                }
                return grossAmount * (discountPercentage/100);
            }
        }
        
        /// <summary>
        /// Customer and the two account properties below are other names for Party,
        /// GeneralLedgerAccount1 and GeneralLedgerAccount; assigning through them runs those
        /// setters, so keys and parent collections update in the same way.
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

        public GeneralLedgerAccount ExpenseGeneralLedgerAccount
        {
            get
            {
                return this.GeneralLedgerAccount1;
            }
            set
            {
                this.GeneralLedgerAccount1 = value;
            }
        }

        public GeneralLedgerAccount DiscountGeneralLedgerAccount
        {
            get
            {
                return this.GeneralLedgerAccount;
            }
            set
            {
                this.GeneralLedgerAccount = value;
            }
        }
        
        /// <summary>
        /// Assigning a new working list starts a fresh deleted list, so entries kept for an earlier
        /// list do not carry over. Assigning null makes both lists null, and the Add, Replace and
        /// Delete helpers then throw NullReferenceException.
        /// </summary>
        public ObservableCollection<BillPaymentApplyCredit> BillPaymentApplyCreditList
        {
            get
            {
                return _billPaymentApplyCreditList;
            }
            set
            {
                _billPaymentApplyCreditList = value;
                if (_billPaymentApplyCreditList != null)
                    _deletedBillPaymentApplyCreditList = new ObservableCollection<BillPaymentApplyCredit>();
                else
                    _deletedBillPaymentApplyCreditList = null;
            }
        }
        /// <summary>
        /// There is no setter; this list is swapped only when BillPaymentApplyCreditList is
        /// assigned.
        /// </summary>
        public ObservableCollection<BillPaymentApplyCredit> DeletedBillPaymentApplyCreditList
        {
            get
            {
                return _deletedBillPaymentApplyCreditList;
            }
        }

        /// <summary>
        /// Adds only to the working list. The credit is not put into BillPaymentApplyCredits, so
        /// its back-reference is not set here.
        /// </summary>
        public void AddBillPaymentApplyCredit(BillPaymentApplyCredit billPaymentApplyCredit)
        {
            BillPaymentApplyCreditList.Add(billPaymentApplyCredit);
        }

        /// <summary>
        /// Swaps a credit in place, keeping its position. With the list [A, B, C], replacing B with
        /// D finds index 1, leaves [A, C], then inserts D at 1 to give [A, D, C]. If the old credit
        /// is not in the list, IndexOf returns -1 and RemoveAt throws ArgumentOutOfRangeException
        /// before anything changes.
        /// </summary>
        public void ReplaceBillPaymentApplyCredit(BillPaymentApplyCredit oldBillPaymentApplyCredit, BillPaymentApplyCredit newBillPaymentApplyCredit)
        {
            int insertLocation = BillPaymentApplyCreditList.IndexOf(oldBillPaymentApplyCredit);
            BillPaymentApplyCreditList.RemoveAt(insertLocation);
            // Only a credit whose Id is 0 is also taken out of the mapped BillPaymentApplyCredits
            // set, which runs detach_BillPaymentApplyCredits and clears its link to this row. A
            // credit with any other Id stays in the set.
            if (oldBillPaymentApplyCredit.Id == 0
                && BillPaymentApplyCredits != null) BillPaymentApplyCredits.Remove(oldBillPaymentApplyCredit);
            BillPaymentApplyCreditList.Insert(insertLocation, newBillPaymentApplyCredit);
        }

        /// <summary>
        /// A credit whose Id is not 0 is added to the deleted list. Each Remove returns false
        /// without throwing when the credit is absent, so deleting a credit that is not in a list
        /// leaves that list as it was.
        /// </summary>
        public void DeleteBillPaymentApplyCredit(BillPaymentApplyCredit billPaymentApplyCredit)
        {
            if (billPaymentApplyCredit.Id != 0) DeletedBillPaymentApplyCreditList.Add(billPaymentApplyCredit);
            BillPaymentApplyCreditList.Remove(billPaymentApplyCredit);
            // Same Id rule as ReplaceBillPaymentApplyCredit: only a credit whose Id is 0 also
            // leaves the mapped set and has its back-reference cleared.
            if (billPaymentApplyCredit.Id == 0
                && BillPaymentApplyCredits != null) BillPaymentApplyCredits.Remove(billPaymentApplyCredit);
        }
    }
}
