/*
 * Maps one dbo.RequestForQuote row for LINQ to SQL and keeps the in-memory object graph consistent
 * during edits. Every scalar setter raises PropertyChanging before a real change and
 * PropertyChanged after it, so a DataContext can track edits and bindings can refresh. Each
 * nullable foreign-key column pairs with an EntityRef association whose setter keeps the key, the
 * referenced entity and that entity's back collection in step. Two EntitySets hold child documents
 * and lines through attach and detach callbacks. Role-named aliases and display strings wrap the
 * generic association names, and two ObservableCollections let callers add, replace and delete
 * lines in memory, recording deletions.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Runtime.CompilerServices;

namespace Lorrania.BusinessObjects
{
    /// <summary>
    /// The TableAttribute binds the class to dbo.RequestForQuote. Because the class implements
    /// INotifyPropertyChanging, a LINQ to SQL DataContext can copy original values only when the
    /// changing event fires, instead of copying every loaded entity up front. For that reason every
    /// mapped setter must call SendPropertyChanging before it writes its field.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.RequestForQuote")]
    public class RequestForQuote : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// Runs for new instances and also when LINQ to SQL materializes a row, before the context
        /// fills in columns and deferred loaders. The field initializers for the two line
        /// ObservableCollections run before this body, so both lists start empty, not null.
        /// </summary>
        public RequestForQuote()
        {
            // Each EntitySet gets an add callback and a remove callback. Adding a Document or
            // RequestForQuoteLine runs the matching attach method, which points the child back at
            // this request; removing one runs the detach method, which clears that link. The
            // callbacks must be wired here because the sets are never replaced afterwards: the
            // association setters only call Assign on them.
            this._Documents = new EntitySet<Document>(new Action<Document>(this.attach_Documents), new Action<Document>(this.detach_Documents));
            this._RequestForQuoteLines = new EntitySet<RequestForQuoteLine>(new Action<RequestForQuoteLine>(this.attach_RequestForQuoteLines), new Action<RequestForQuoteLine>(this.detach_RequestForQuoteLines));
            // default(EntityRef<T>) is an empty struct with no entity, no deferred source and
            // HasLoadedOrAssignedValue false. That flag matters because each foreign-key setter
            // throws ForeignKeyReferenceAlreadyHasValueException once its paired reference reports
            // true. The pairs are Address with BillingAddressFK, Address1 with ShippingAddressFK,
            // Party with BuyerFK, Party1 with CustomerFK, Party2 with SalespersonFK, User with
            // ApproverFK and User1 with AssignedEstimatorFK; the rest pair by matching name.
            this._Address = default(EntityRef<Address>);
            this._Address1 = default(EntityRef<Address>);
            this._CurrencyCode = default(EntityRef<CurrencyCode>);
            this._Discount = default(EntityRef<Discount>);
            this._Division = default(EntityRef<Division>);
            this._Party = default(EntityRef<Party>);
            this._Party1 = default(EntityRef<Party>);
            this._Party2 = default(EntityRef<Party>);
            this._Project = default(EntityRef<Project>);
            this._RequestForQuoteStatus = default(EntityRef<RequestForQuoteStatus>);
            this._ShipVia = default(EntityRef<ShipVia>);
            this._Term = default(EntityRef<Term>);
            this._User = default(EntityRef<User>);
            this._User1 = default(EntityRef<User>);
        }

        #region ===== Columns =====

        /// <summary>
        /// Backing store for the identity key. Id reads and writes it, so BusinessEntityBase code
        /// that uses Id works on this value.
        /// </summary>
        private int _RequestForQuotePK;
        /// <summary>
        /// IsDbGenerated with AutoSync.OnInsert means the database assigns the key on insert, and
        /// LINQ to SQL writes it back here after SubmitChanges. Until then a new instance holds 0,
        /// the int default. Documents and RequestForQuoteLines join on this key through their
        /// RequestForQuoteFK.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RequestForQuotePK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
        public int RequestForQuotePK
        {
            get
            {
                return this._RequestForQuotePK;
            }
            set
            {
                // Every scalar setter follows this inequality guard. Assigning the value already
                // held raises no events, so neither the change tracker nor bound views see a
                // change. Only a differing value reaches the notify-and-write steps.
                if ((this._RequestForQuotePK != value))
                {
                    // The order matters. SendPropertyChanging must run before the field changes so
                    // that a tracking DataContext captures the original state. SendPropertyChanged
                    // follows the write so that listeners read the new value.
                    this.SendPropertyChanging();
                    this._RequestForQuotePK = value;
                    this.SendPropertyChanged("RequestForQuotePK");
                }
            }
        }
        
        /// <summary>
        /// Nullable key of the customer Party; Customer and Party1 expose the referenced entity.
        /// Under lifted comparison null equals null, so setting null on an already-null key raises
        /// nothing.
        /// </summary>
        private System.Nullable<int> _CustomerFK;
        /// <summary>
        /// UpdateCheck.Never, used on every column here, keeps the column out of the WHERE clause
        /// of generated updates and deletes. Concurrency conflicts are therefore detected only
        /// through the LastAccess row version.
        /// </summary>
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
                    // Once Party1 has been loaded or assigned, even to null, the raw key can no
                    // longer be set directly; change the customer through Customer or Party1,
                    // whose setter writes _CustomerFK itself. Example: after Customer = null on a
                    // new instance, setting CustomerFK = 5 throws
                    // ForeignKeyReferenceAlreadyHasValueException.
                    if (this._Party1.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._CustomerFK = value;
                    this.SendPropertyChanged("CustomerFK");
                }
            }
        }
        
        /// <summary>
        /// Nullable key of the Discount row. The Discount association writes it directly and, once
        /// assigned, blocks direct assignment here.
        /// </summary>
        private System.Nullable<int> _DiscountFK;
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DiscountFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<int> DiscountFK
        {
            get
            {
                return this._DiscountFK;
            }
            set
            {
                if ((this._DiscountFK != value))
                {
                    // Throws once the Discount reference has been loaded or assigned, which stops
                    // the key from disagreeing with the referenced entity. From then on, change
                    // Discount instead.
                    if (this._Discount.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._DiscountFK = value;
                    this.SendPropertyChanged("DiscountFK");
                }
            }
        }
        
        /// <summary>
        /// Nullable key of the CurrencyCode row. Like the other keys, it can be set directly only
        /// while the CurrencyCode reference has been neither loaded nor assigned.
        /// </summary>
        private System.Nullable<int> _CurrencyCodeFK;
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CurrencyCodeFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<int> CurrencyCodeFK
        {
            get
            {
                return this._CurrencyCodeFK;
            }
            set
            {
                if ((this._CurrencyCodeFK != value))
                {
                    if (this._CurrencyCode.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._CurrencyCodeFK = value;
                    this.SendPropertyChanged("CurrencyCodeFK");
                }
            }
        }
        
        /// <summary>
        /// Key of the billing Address, exposed as Address and BillingAddress. It is independent of
        /// the BillingAddress* text columns further down: changing either side leaves the other as
        /// it was.
        /// </summary>
        private System.Nullable<int> _BillingAddressFK;
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BillingAddressFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<int> BillingAddressFK
        {
            get
            {
                return this._BillingAddressFK;
            }
            set
            {
                if ((this._BillingAddressFK != value))
                {
                    // The guard checks _Address because the billing association is the one named
                    // Address; the shipping reference does not affect this key.
                    if (this._Address.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._BillingAddressFK = value;
                    this.SendPropertyChanged("BillingAddressFK");
                }
            }
        }
        
        /// <summary>
        /// Key of the shipping Address, exposed as Address1 and ShippingAddress. The
        /// ShippingAddress* text columns are stored separately and are not refreshed when this key
        /// changes.
        /// </summary>
        private System.Nullable<int> _ShippingAddressFK;
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ShippingAddressFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<int> ShippingAddressFK
        {
            get
            {
                return this._ShippingAddressFK;
            }
            set
            {
                if ((this._ShippingAddressFK != value))
                {
                    // The shipping key is guarded by _Address1, the second Address reference. A
                    // loaded or assigned shipping address blocks direct writes here, while the
                    // billing reference has no effect on them.
                    if (this._Address1.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._ShippingAddressFK = value;
                    this.SendPropertyChanged("ShippingAddressFK");
                }
            }
        }
        
        /// <summary>
        /// Nullable key of the Term row. Once Term is loaded or assigned, only the Term setter can
        /// change it.
        /// </summary>
        private System.Nullable<int> _TermFK;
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
        
        /// <summary>
        /// Key of the buyer Party. It is tied to the association named Party and its alias Buyer,
        /// not to Party1 or Party2.
        /// </summary>
        private System.Nullable<int> _BuyerFK;
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BuyerFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<int> BuyerFK
        {
            get
            {
                return this._BuyerFK;
            }
            set
            {
                if ((this._BuyerFK != value))
                {
                    // Guarded by _Party, the first Party reference. The customer and salesperson
                    // keys have their own references, so assigning the buyer never blocks them.
                    if (this._Party.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._BuyerFK = value;
                    this.SendPropertyChanged("BuyerFK");
                }
            }
        }
        
        /// <summary>
        /// Nullable key of the ShipVia row. The ShipVia setter writes it directly, and after that
        /// this setter refuses direct writes.
        /// </summary>
        private System.Nullable<int> _ShipViaFK;
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ShipViaFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<int> ShipViaFK
        {
            get
            {
                return this._ShipViaFK;
            }
            set
            {
                if ((this._ShipViaFK != value))
                {
                    if (this._ShipVia.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._ShipViaFK = value;
                    this.SendPropertyChanged("ShipViaFK");
                }
            }
        }
        
        /// <summary>
        /// Key of the salesperson Party, reached through Party2 or Salesperson.
        /// SalespersonCommissionPercentage is a separate column and is not filled from this Party
        /// here.
        /// </summary>
        private System.Nullable<int> _SalespersonFK;
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SalespersonFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<int> SalespersonFK
        {
            get
            {
                return this._SalespersonFK;
            }
            set
            {
                if ((this._SalespersonFK != value))
                {
                    if (this._Party2.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._SalespersonFK = value;
                    this.SendPropertyChanged("SalespersonFK");
                }
            }
        }
        
        /// <summary>
        /// Key of the estimator User, held by the second User reference, User1, whose alias is
        /// AssignedEstimator.
        /// </summary>
        private System.Nullable<int> _AssignedEstimatorFK;
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AssignedEstimatorFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<int> AssignedEstimatorFK
        {
            get
            {
                return this._AssignedEstimatorFK;
            }
            set
            {
                if ((this._AssignedEstimatorFK != value))
                {
                    if (this._User1.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._AssignedEstimatorFK = value;
                    this.SendPropertyChanged("AssignedEstimatorFK");
                }
            }
        }
        
        /// <summary>
        /// Key of the approving User, held by the first User reference, User, whose alias is
        /// ApprovedBy. ApproveDate is a separate column that this setter does not touch.
        /// </summary>
        private System.Nullable<int> _ApproverFK;
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ApproverFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<int> ApproverFK
        {
            get
            {
                return this._ApproverFK;
            }
            set
            {
                if ((this._ApproverFK != value))
                {
                    if (this._User.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._ApproverFK = value;
                    this.SendPropertyChanged("ApproverFK");
                }
            }
        }
        
        /// <summary>
        /// Nullable key of the Division row. It can be set directly only while the Division
        /// reference is still unloaded and unassigned.
        /// </summary>
        private System.Nullable<int> _DivisionFK;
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
        
        /// <summary>
        /// Nullable key of the Project row. The Project association writes it when a project is
        /// assigned and clears it to null when null is assigned.
        /// </summary>
        private System.Nullable<int> _ProjectFK;
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProjectFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<int> ProjectFK
        {
            get
            {
                return this._ProjectFK;
            }
            set
            {
                if ((this._ProjectFK != value))
                {
                    if (this._Project.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._ProjectFK = value;
                    this.SendPropertyChanged("ProjectFK");
                }
            }
        }
        
        /// <summary>
        /// Key of the RequestForQuoteStatus row. None of the flags or dates below are derived from
        /// it in this class, so changing the status changes nothing else on the entity.
        /// </summary>
        private System.Nullable<int> _RequestForQuoteStatusFK;
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RequestForQuoteStatusFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<int> RequestForQuoteStatusFK
        {
            get
            {
                return this._RequestForQuoteStatusFK;
            }
            set
            {
                if ((this._RequestForQuoteStatusFK != value))
                {
                    if (this._RequestForQuoteStatus.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._RequestForQuoteStatusFK = value;
                    this.SendPropertyChanged("RequestForQuoteStatusFK");
                }
            }
        }
        
        /// <summary>
        /// Nullable day count stored as Int. The setter accepts any int, including 0 and negatives,
        /// and null stays distinct from 0. Nothing here combines it with a date to produce an
        /// expiry.
        /// </summary>
        private System.Nullable<int> _DaysValid;
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DaysValid", DbType="Int", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<int> DaysValid
        {
            get
            {
                return this._DaysValid;
            }
            set
            {
                if ((this._DaysValid != value))
                {
                    this.SendPropertyChanging();
                    this._DaysValid = value;
                    this.SendPropertyChanged("DaysValid");
                }
            }
        }
        
        /// <summary>
        /// The nullable DateTime columns start here. The SQL DateTime type begins in 1753, so an
        /// unset non-null DateTime (year 1) cannot be stored; null is the way to leave a date
        /// empty. The class checks no order between these dates.
        /// </summary>
        private System.Nullable<System.DateTime> _ApproveDate;
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ApproveDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<System.DateTime> ApproveDate
        {
            get
            {
                return this._ApproveDate;
            }
            set
            {
                if ((this._ApproveDate != value))
                {
                    this.SendPropertyChanging();
                    this._ApproveDate = value;
                    this.SendPropertyChanged("ApproveDate");
                }
            }
        }
        
        private System.Nullable<System.DateTime> _CloseDate;
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CloseDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<System.DateTime> CloseDate
        {
            get
            {
                return this._CloseDate;
            }
            set
            {
                if ((this._CloseDate != value))
                {
                    this.SendPropertyChanging();
                    this._CloseDate = value;
                    this.SendPropertyChanged("CloseDate");
                }
            }
        }
        
        /// <summary>
        /// CreateDate is an ordinary nullable column, not database-generated. It stays null on a
        /// new instance unless a caller sets it.
        /// </summary>
        private System.Nullable<System.DateTime> _CreateDate;
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreateDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<System.DateTime> CreateDate
        {
            get
            {
                return this._CreateDate;
            }
            set
            {
                if ((this._CreateDate != value))
                {
                    this.SendPropertyChanging();
                    this._CreateDate = value;
                    this.SendPropertyChanged("CreateDate");
                }
            }
        }
        
        /// <summary>
        /// DueDate is stored as given; nothing here derives it from InquiryDate or DaysValid.
        /// </summary>
        private System.Nullable<System.DateTime> _DueDate;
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
        
        /// <summary>
        /// FaxDate is a plain nullable timestamp, set only by callers of this setter.
        /// </summary>
        private System.Nullable<System.DateTime> _FaxDate;
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FaxDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<System.DateTime> FaxDate
        {
            get
            {
                return this._FaxDate;
            }
            set
            {
                if ((this._FaxDate != value))
                {
                    this.SendPropertyChanging();
                    this._FaxDate = value;
                    this.SendPropertyChanged("FaxDate");
                }
            }
        }
        
        /// <summary>
        /// FollowUpDate is independent of the FollowUp text column below; setting one does not set
        /// the other.
        /// </summary>
        private System.Nullable<System.DateTime> _FollowUpDate;
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FollowUpDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<System.DateTime> FollowUpDate
        {
            get
            {
                return this._FollowUpDate;
            }
            set
            {
                if ((this._FollowUpDate != value))
                {
                    this.SendPropertyChanging();
                    this._FollowUpDate = value;
                    this.SendPropertyChanged("FollowUpDate");
                }
            }
        }
        
        /// <summary>
        /// InquiryDate and ReceiveDate are separate columns, and neither is filled automatically
        /// when the entity is created.
        /// </summary>
        private System.Nullable<System.DateTime> _InquiryDate;
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InquiryDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<System.DateTime> InquiryDate
        {
            get
            {
                return this._InquiryDate;
            }
            set
            {
                if ((this._InquiryDate != value))
                {
                    this.SendPropertyChanging();
                    this._InquiryDate = value;
                    this.SendPropertyChanged("InquiryDate");
                }
            }
        }
        
        private System.Nullable<System.DateTime> _ReceiveDate;
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ReceiveDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<System.DateTime> ReceiveDate
        {
            get
            {
                return this._ReceiveDate;
            }
            set
            {
                if ((this._ReceiveDate != value))
                {
                    this.SendPropertyChanging();
                    this._ReceiveDate = value;
                    this.SendPropertyChanged("ReceiveDate");
                }
            }
        }
        
        /// <summary>
        /// The free-text NVarChar(50) columns start here. The setters compare strings by value,
        /// ordinally, so a change in letter case counts as a change. They do not check length,
        /// which leaves the 50-character limit to the database.
        /// </summary>
        private string _CustomerRequestForQuoteNumber;
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CustomerRequestForQuoteNumber", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
        public string CustomerRequestForQuoteNumber
        {
            get
            {
                return this._CustomerRequestForQuoteNumber;
            }
            set
            {
                if ((this._CustomerRequestForQuoteNumber != value))
                {
                    this.SendPropertyChanging();
                    this._CustomerRequestForQuoteNumber = value;
                    this.SendPropertyChanged("CustomerRequestForQuoteNumber");
                }
            }
        }
        
        private string _Delivery;
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Delivery", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
        public string Delivery
        {
            get
            {
                return this._Delivery;
            }
            set
            {
                if ((this._Delivery != value))
                {
                    this.SendPropertyChanging();
                    this._Delivery = value;
                    this.SendPropertyChanged("Delivery");
                }
            }
        }
        
        /// <summary>
        /// ExternalReferenceNumber and CustomerRequestForQuoteNumber are independent of
        /// RequestForQuoteNumber, and no format or uniqueness check runs on them here.
        /// </summary>
        private string _ExternalReferenceNumber;
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ExternalReferenceNumber", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
        public string ExternalReferenceNumber
        {
            get
            {
                return this._ExternalReferenceNumber;
            }
            set
            {
                if ((this._ExternalReferenceNumber != value))
                {
                    this.SendPropertyChanging();
                    this._ExternalReferenceNumber = value;
                    this.SendPropertyChanged("ExternalReferenceNumber");
                }
            }
        }
        
        /// <summary>
        /// FreightOnBoard and PrepaidOrCollection are free text, not enumerations, so the setters
        /// accept any string, including null and empty.
        /// </summary>
        private string _FreightOnBoard;
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FreightOnBoard", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
        public string FreightOnBoard
        {
            get
            {
                return this._FreightOnBoard;
            }
            set
            {
                if ((this._FreightOnBoard != value))
                {
                    this.SendPropertyChanging();
                    this._FreightOnBoard = value;
                    this.SendPropertyChanged("FreightOnBoard");
                }
            }
        }
        
        /// <summary>
        /// Stored apart from ReceivedPurchaseOrder; nothing here sets that flag when a number is
        /// entered.
        /// </summary>
        private string _PurchaseOrderNumber;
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
        
        private string _PrepaidOrCollection;
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PrepaidOrCollection", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
        public string PrepaidOrCollection
        {
            get
            {
                return this._PrepaidOrCollection;
            }
            set
            {
                if ((this._PrepaidOrCollection != value))
                {
                    this.SendPropertyChanging();
                    this._PrepaidOrCollection = value;
                    this.SendPropertyChanged("PrepaidOrCollection");
                }
            }
        }
        
        /// <summary>
        /// RequestForQuoteNumber is plain text, distinct from the identity key RequestForQuotePK.
        /// Nothing here generates it or checks it for uniqueness.
        /// </summary>
        private string _RequestForQuoteNumber;
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RequestForQuoteNumber", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
        public string RequestForQuoteNumber
        {
            get
            {
                return this._RequestForQuoteNumber;
            }
            set
            {
                if ((this._RequestForQuoteNumber != value))
                {
                    this.SendPropertyChanging();
                    this._RequestForQuoteNumber = value;
                    this.SendPropertyChanged("RequestForQuoteNumber");
                }
            }
        }
        
        /// <summary>
        /// Comment uses NVarChar(MAX), so unlike the 50-character text columns it has no practical
        /// length cap at the column.
        /// </summary>
        private string _Comment;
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
        /// Decimal(18,5) leaves 13 digits before the point and 5 after, for example up to
        /// 9999999999999.99999. FreightAmount is stored as given and is not computed from
        /// FreightPerPound here.
        /// </summary>
        private System.Nullable<decimal> _FreightAmount;
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FreightAmount", DbType="Decimal(18,5)", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<decimal> FreightAmount
        {
            get
            {
                return this._FreightAmount;
            }
            set
            {
                if ((this._FreightAmount != value))
                {
                    this.SendPropertyChanging();
                    this._FreightAmount = value;
                    this.SendPropertyChanged("FreightAmount");
                }
            }
        }
        
        /// <summary>
        /// Per-pound rate with the same Decimal(18,5) shape. This class does not multiply it by
        /// anything.
        /// </summary>
        private System.Nullable<decimal> _FreightPerPound;
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FreightPerPound", DbType="Decimal(18,5)", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<decimal> FreightPerPound
        {
            get
            {
                return this._FreightPerPound;
            }
            set
            {
                if ((this._FreightPerPound != value))
                {
                    this.SendPropertyChanging();
                    this._FreightPerPound = value;
                    this.SendPropertyChanged("FreightPerPound");
                }
            }
        }
        
        /// <summary>
        /// The nullable Bit flags start here. Each has three states (null, false and true), and
        /// this class never treats a null flag as false.
        /// </summary>
        private System.Nullable<bool> _ReceivedPurchaseOrder;
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ReceivedPurchaseOrder", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<bool> ReceivedPurchaseOrder
        {
            get
            {
                return this._ReceivedPurchaseOrder;
            }
            set
            {
                if ((this._ReceivedPurchaseOrder != value))
                {
                    this.SendPropertyChanging();
                    this._ReceivedPurchaseOrder = value;
                    this.SendPropertyChanged("ReceivedPurchaseOrder");
                }
            }
        }
        
        private System.Nullable<bool> _NoBid;
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NoBid", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<bool> NoBid
        {
            get
            {
                return this._NoBid;
            }
            set
            {
                if ((this._NoBid != value))
                {
                    this.SendPropertyChanging();
                    this._NoBid = value;
                    this.SendPropertyChanged("NoBid");
                }
            }
        }
        
        /// <summary>
        /// NoBid and DidNotGet are separate columns, and nothing here prevents both from being true
        /// at once.
        /// </summary>
        private System.Nullable<bool> _DidNotGet;
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DidNotGet", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<bool> DidNotGet
        {
            get
            {
                return this._DidNotGet;
            }
            set
            {
                if ((this._DidNotGet != value))
                {
                    this.SendPropertyChanging();
                    this._DidNotGet = value;
                    this.SendPropertyChanged("DidNotGet");
                }
            }
        }
        
        private System.Nullable<bool> _LORRANIAExchange;
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LORRANIAExchange", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<bool> LORRANIAExchange
        {
            get
            {
                return this._LORRANIAExchange;
            }
            set
            {
                if ((this._LORRANIAExchange != value))
                {
                    this.SendPropertyChanging();
                    this._LORRANIAExchange = value;
                    this.SendPropertyChanged("LORRANIAExchange");
                }
            }
        }
        
        /// <summary>
        /// The Text DbType is SQL Server's legacy non-Unicode large-text type, unlike Comment's
        /// NVarChar(MAX). FollowUp, Greeting and Salutation are stored in the column's code page.
        /// </summary>
        private string _FollowUp;
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FollowUp", DbType="Text", UpdateCheck=UpdateCheck.Never)]
        public string FollowUp
        {
            get
            {
                return this._FollowUp;
            }
            set
            {
                if ((this._FollowUp != value))
                {
                    this.SendPropertyChanging();
                    this._FollowUp = value;
                    this.SendPropertyChanged("FollowUp");
                }
            }
        }
        
        private string _Greeting;
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Greeting", DbType="Text", UpdateCheck=UpdateCheck.Never)]
        public string Greeting
        {
            get
            {
                return this._Greeting;
            }
            set
            {
                if ((this._Greeting != value))
                {
                    this.SendPropertyChanging();
                    this._Greeting = value;
                    this.SendPropertyChanged("Greeting");
                }
            }
        }
        
        private string _Salutation;
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Salutation", DbType="Text", UpdateCheck=UpdateCheck.Never)]
        public string Salutation
        {
            get
            {
                return this._Salutation;
            }
            set
            {
                if ((this._Salutation != value))
                {
                    this.SendPropertyChanging();
                    this._Salutation = value;
                    this.SendPropertyChanged("Salutation");
                }
            }
        }
        
        /// <summary>
        /// The billing address text columns are a copy kept on the request itself, separate from
        /// BillingAddressFK. The Address setter does not fill them. BillingCityStateZipDisplay
        /// falls back to BillingAddressCity and BillingAddressZipCode when no linked address with a
        /// state is present.
        /// </summary>
        private string _BillingAddressName;
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BillingAddressName", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
        public string BillingAddressName
        {
            get
            {
                return this._BillingAddressName;
            }
            set
            {
                if ((this._BillingAddressName != value))
                {
                    this.SendPropertyChanging();
                    this._BillingAddressName = value;
                    this.SendPropertyChanged("BillingAddressName");
                }
            }
        }
        
        /// <summary>
        /// The street lines allow NVarChar(100), twice the width of the name and city columns; the
        /// zip code allows 20.
        /// </summary>
        private string _BillingAddress1;
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BillingAddress1", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
        public string BillingAddress1
        {
            get
            {
                return this._BillingAddress1;
            }
            set
            {
                if ((this._BillingAddress1 != value))
                {
                    this.SendPropertyChanging();
                    this._BillingAddress1 = value;
                    this.SendPropertyChanged("BillingAddress1");
                }
            }
        }
        
        private string _BillingAddress2;
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BillingAddress2", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
        public string BillingAddress2
        {
            get
            {
                return this._BillingAddress2;
            }
            set
            {
                if ((this._BillingAddress2 != value))
                {
                    this.SendPropertyChanging();
                    this._BillingAddress2 = value;
                    this.SendPropertyChanged("BillingAddress2");
                }
            }
        }
        
        private string _BillingAddressAlt;
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BillingAddressAlt", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
        public string BillingAddressAlt
        {
            get
            {
                return this._BillingAddressAlt;
            }
            set
            {
                if ((this._BillingAddressAlt != value))
                {
                    this.SendPropertyChanging();
                    this._BillingAddressAlt = value;
                    this.SendPropertyChanged("BillingAddressAlt");
                }
            }
        }
        
        private string _BillingAddressCity;
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BillingAddressCity", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
        public string BillingAddressCity
        {
            get
            {
                return this._BillingAddressCity;
            }
            set
            {
                if ((this._BillingAddressCity != value))
                {
                    this.SendPropertyChanging();
                    this._BillingAddressCity = value;
                    this.SendPropertyChanged("BillingAddressCity");
                }
            }
        }
        
        /// <summary>
        /// These billing fields have no state column, which is why the fallback display shows only
        /// the city and the zip.
        /// </summary>
        private string _BillingAddressZipCode;
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BillingAddressZipCode", DbType="NVarChar(20)", UpdateCheck=UpdateCheck.Never)]
        public string BillingAddressZipCode
        {
            get
            {
                return this._BillingAddressZipCode;
            }
            set
            {
                if ((this._BillingAddressZipCode != value))
                {
                    this.SendPropertyChanging();
                    this._BillingAddressZipCode = value;
                    this.SendPropertyChanged("BillingAddressZipCode");
                }
            }
        }
        
        /// <summary>
        /// The shipping text columns mirror the billing ones and are likewise not updated by the
        /// Address1 setter. They feed the fallback branch of ShippingCityStateZipDisplay.
        /// </summary>
        private string _ShippingAddressName;
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ShippingAddressName", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
        public string ShippingAddressName
        {
            get
            {
                return this._ShippingAddressName;
            }
            set
            {
                if ((this._ShippingAddressName != value))
                {
                    this.SendPropertyChanging();
                    this._ShippingAddressName = value;
                    this.SendPropertyChanged("ShippingAddressName");
                }
            }
        }
        
        private string _ShippingAddress1;
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ShippingAddress1", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
        public string ShippingAddress1
        {
            get
            {
                return this._ShippingAddress1;
            }
            set
            {
                if ((this._ShippingAddress1 != value))
                {
                    this.SendPropertyChanging();
                    this._ShippingAddress1 = value;
                    this.SendPropertyChanged("ShippingAddress1");
                }
            }
        }
        
        private string _ShippingAddress2;
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ShippingAddress2", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
        public string ShippingAddress2
        {
            get
            {
                return this._ShippingAddress2;
            }
            set
            {
                if ((this._ShippingAddress2 != value))
                {
                    this.SendPropertyChanging();
                    this._ShippingAddress2 = value;
                    this.SendPropertyChanged("ShippingAddress2");
                }
            }
        }
        
        private string _ShippingAddressAlt;
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ShippingAddressAlt", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
        public string ShippingAddressAlt
        {
            get
            {
                return this._ShippingAddressAlt;
            }
            set
            {
                if ((this._ShippingAddressAlt != value))
                {
                    this.SendPropertyChanging();
                    this._ShippingAddressAlt = value;
                    this.SendPropertyChanged("ShippingAddressAlt");
                }
            }
        }
        
        private string _ShippingAddressCity;
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ShippingAddressCity", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
        public string ShippingAddressCity
        {
            get
            {
                return this._ShippingAddressCity;
            }
            set
            {
                if ((this._ShippingAddressCity != value))
                {
                    this.SendPropertyChanging();
                    this._ShippingAddressCity = value;
                    this.SendPropertyChanged("ShippingAddressCity");
                }
            }
        }
        
        /// <summary>
        /// As on the billing side, only city and zip reach the shipping fallback display; the name,
        /// street and alternate lines are not used there.
        /// </summary>
        private string _ShippingAddressZipCode;
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ShippingAddressZipCode", DbType="NVarChar(20)", UpdateCheck=UpdateCheck.Never)]
        public string ShippingAddressZipCode
        {
            get
            {
                return this._ShippingAddressZipCode;
            }
            set
            {
                if ((this._ShippingAddressZipCode != value))
                {
                    this.SendPropertyChanging();
                    this._ShippingAddressZipCode = value;
                    this.SendPropertyChanged("ShippingAddressZipCode");
                }
            }
        }
        
        /// <summary>
        /// Four tax slots follow, each a name, a rate and a description numbered 1 to 4. The slots
        /// are independent and may be partly filled, and this class computes no tax from them.
        /// </summary>
        private string _SalesTax1Name;
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SalesTax1Name", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
        public string SalesTax1Name
        {
            get
            {
                return this._SalesTax1Name;
            }
            set
            {
                if ((this._SalesTax1Name != value))
                {
                    this.SendPropertyChanging();
                    this._SalesTax1Name = value;
                    this.SendPropertyChanged("SalesTax1Name");
                }
            }
        }
        
        /// <summary>
        /// Decimal(9,3) holds six digits before the point and three after, so both 8.25 and
        /// 123456.789 fit. This class does not fix whether a rate is a percentage or a fraction.
        /// </summary>
        private System.Nullable<decimal> _SalesTax1Rate;
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SalesTax1Rate", DbType="Decimal(9,3)", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<decimal> SalesTax1Rate
        {
            get
            {
                return this._SalesTax1Rate;
            }
            set
            {
                if ((this._SalesTax1Rate != value))
                {
                    this.SendPropertyChanging();
                    this._SalesTax1Rate = value;
                    this.SendPropertyChanged("SalesTax1Rate");
                }
            }
        }
        
        private string _SalesTaxType1Description;
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SalesTaxType1Description", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
        public string SalesTaxType1Description
        {
            get
            {
                return this._SalesTaxType1Description;
            }
            set
            {
                if ((this._SalesTaxType1Description != value))
                {
                    this.SendPropertyChanging();
                    this._SalesTaxType1Description = value;
                    this.SendPropertyChanged("SalesTaxType1Description");
                }
            }
        }
        
        private string _SalesTax2Name;
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SalesTax2Name", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
        public string SalesTax2Name
        {
            get
            {
                return this._SalesTax2Name;
            }
            set
            {
                if ((this._SalesTax2Name != value))
                {
                    this.SendPropertyChanging();
                    this._SalesTax2Name = value;
                    this.SendPropertyChanged("SalesTax2Name");
                }
            }
        }
        
        /// <summary>
        /// Second tax rate, with the same Decimal(9,3) shape and the same independence from the
        /// other slots.
        /// </summary>
        private System.Nullable<decimal> _SalesTax2Rate;
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SalesTax2Rate", DbType="Decimal(9,3)", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<decimal> SalesTax2Rate
        {
            get
            {
                return this._SalesTax2Rate;
            }
            set
            {
                if ((this._SalesTax2Rate != value))
                {
                    this.SendPropertyChanging();
                    this._SalesTax2Rate = value;
                    this.SendPropertyChanged("SalesTax2Rate");
                }
            }
        }
        
        private string _SalesTaxType2Description;
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SalesTaxType2Description", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
        public string SalesTaxType2Description
        {
            get
            {
                return this._SalesTaxType2Description;
            }
            set
            {
                if ((this._SalesTaxType2Description != value))
                {
                    this.SendPropertyChanging();
                    this._SalesTaxType2Description = value;
                    this.SendPropertyChanged("SalesTaxType2Description");
                }
            }
        }
        
        private string _SalesTax3Name;
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SalesTax3Name", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
        public string SalesTax3Name
        {
            get
            {
                return this._SalesTax3Name;
            }
            set
            {
                if ((this._SalesTax3Name != value))
                {
                    this.SendPropertyChanging();
                    this._SalesTax3Name = value;
                    this.SendPropertyChanged("SalesTax3Name");
                }
            }
        }
        
        /// <summary>
        /// Third tax rate; a slot may hold a rate with no name or description, since nothing here
        /// ties them together.
        /// </summary>
        private System.Nullable<decimal> _SalesTax3Rate;
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SalesTax3Rate", DbType="Decimal(9,3)", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<decimal> SalesTax3Rate
        {
            get
            {
                return this._SalesTax3Rate;
            }
            set
            {
                if ((this._SalesTax3Rate != value))
                {
                    this.SendPropertyChanging();
                    this._SalesTax3Rate = value;
                    this.SendPropertyChanged("SalesTax3Rate");
                }
            }
        }
        
        private string _SalesTaxType3Description;
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SalesTaxType3Description", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
        public string SalesTaxType3Description
        {
            get
            {
                return this._SalesTaxType3Description;
            }
            set
            {
                if ((this._SalesTaxType3Description != value))
                {
                    this.SendPropertyChanging();
                    this._SalesTaxType3Description = value;
                    this.SendPropertyChanged("SalesTaxType3Description");
                }
            }
        }
        
        private string _SalesTax4Name;
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SalesTax4Name", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
        public string SalesTax4Name
        {
            get
            {
                return this._SalesTax4Name;
            }
            set
            {
                if ((this._SalesTax4Name != value))
                {
                    this.SendPropertyChanging();
                    this._SalesTax4Name = value;
                    this.SendPropertyChanged("SalesTax4Name");
                }
            }
        }
        
        /// <summary>
        /// Fourth and last tax slot; there is no collection form, so a fifth tax would need new
        /// columns.
        /// </summary>
        private System.Nullable<decimal> _SalesTax4Rate;
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SalesTax4Rate", DbType="Decimal(9,3)", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<decimal> SalesTax4Rate
        {
            get
            {
                return this._SalesTax4Rate;
            }
            set
            {
                if ((this._SalesTax4Rate != value))
                {
                    this.SendPropertyChanging();
                    this._SalesTax4Rate = value;
                    this.SendPropertyChanged("SalesTax4Rate");
                }
            }
        }
        
        private string _SalesTaxType4Description;
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SalesTaxType4Description", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
        public string SalesTaxType4Description
        {
            get
            {
                return this._SalesTaxType4Description;
            }
            set
            {
                if ((this._SalesTaxType4Description != value))
                {
                    this.SendPropertyChanging();
                    this._SalesTaxType4Description = value;
                    this.SendPropertyChanged("SalesTaxType4Description");
                }
            }
        }
        
        /// <summary>
        /// Decimal(10,3) gives seven digits before the point and three after. The value is not
        /// copied from the salesperson Party in this class.
        /// </summary>
        private System.Nullable<decimal> _SalespersonCommissionPercentage;
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SalespersonCommissionPercentage", DbType="Decimal(10,3)", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<decimal> SalespersonCommissionPercentage
        {
            get
            {
                return this._SalespersonCommissionPercentage;
            }
            set
            {
                if ((this._SalespersonCommissionPercentage != value))
                {
                    this.SendPropertyChanging();
                    this._SalespersonCommissionPercentage = value;
                    this.SendPropertyChanged("SalespersonCommissionPercentage");
                }
            }
        }
        
        /// <summary>
        /// Row version used for optimistic concurrency. IsVersion makes LINQ to SQL add this value
        /// to the WHERE clause of updates and deletes, and it raises a ChangeConflictException when
        /// the row has changed since it was read. AutoSync.Always reloads the value after each
        /// insert and update.
        /// </summary>
        private Binary _LastAccess;
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastAccess", AutoSync=AutoSync.Always, DbType="rowversion", IsDbGenerated=true, IsVersion=true, UpdateCheck=UpdateCheck.Never)]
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

        #endregion

        #region ===== Associations =====

        /// <summary>
        /// One-to-many link to Document rows whose RequestForQuoteFK equals this request's key. The
        /// setter calls Assign, which replaces the set's contents but keeps the same EntitySet
        /// instance, so the attach and detach callbacks from the constructor stay wired.
        /// </summary>
        private EntitySet<Document> _Documents;
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="RequestForQuote_Document", Storage="_Documents", ThisKey="RequestForQuotePK", OtherKey="RequestForQuoteFK")]
        public EntitySet<Document> Documents
        {
            get
            {
                return this._Documents;
            }
            set
            {
                this._Documents.Assign(value);
            }
        }
        
        /// <summary>
        /// One-to-many link to RequestForQuoteLine rows by RequestForQuoteFK. This is the mapped
        /// set that LINQ to SQL saves. RequestForQuoteLineList further down is a separate, unmapped
        /// collection, and this class does not fill it from this set.
        /// </summary>
        private EntitySet<RequestForQuoteLine> _RequestForQuoteLines;
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="RequestForQuote_RequestForQuoteLine", Storage="_RequestForQuoteLines", ThisKey="RequestForQuotePK", OtherKey="RequestForQuoteFK")]
        public EntitySet<RequestForQuoteLine> RequestForQuoteLines
        {
            get
            {
                return this._RequestForQuoteLines;
            }
            set
            {
                this._RequestForQuoteLines.Assign(value);
            }
        }

        /// <summary>
        /// Billing address reference, keyed by BillingAddressFK against AddressPK; BillingAddress
        /// is its role-named alias. IsForeignKey marks this side as the one that holds the key.
        /// </summary>
        private EntityRef<Address> _Address;
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="Address_RequestForQuote", Storage="_Address", ThisKey="BillingAddressFK", OtherKey="AddressPK", IsForeignKey=true)]
        public Address Address
        {
            get
            {
                return this._Address.Entity;
            }
            set
            {
                Address previousValue = this._Address.Entity;
                // The body runs when the entity differs or when the reference was never loaded or
                // assigned. So even assigning null to a fresh instance runs it and marks the
                // reference assigned, which from then on blocks direct writes to BillingAddressFK.
                if (((previousValue != value)
                            || (this._Address.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        // The reference is cleared before this request is removed from the old
                        // address's RequestForQuotes. Any handler on that collection that sets
                        // this property back then finds nothing to change, so the setter does not
                        // loop.
                        this._Address.Entity = null;
                        previousValue.RequestForQuotes.Remove(this);
                    }
                    // The new entity is stored before this request is added to the address's
                    // RequestForQuotes, for the same reason: a re-entrant assignment of the same
                    // address fails the guard and returns.
                    this._Address.Entity = value;
                    if ((value != null))
                    {
                        value.RequestForQuotes.Add(this);
                        // The private field is written instead of BillingAddressFK, which would
                        // throw now that the reference is assigned. Example: assigning an address
                        // whose AddressPK is 12 sets BillingAddressFK to 12, and assigning null
                        // sets it to null. No separate change event is raised for the key.
                        this._BillingAddressFK = value.AddressPK;
                    }
                    else
                    {
                        this._BillingAddressFK = default(Nullable<int>);
                    }
                    this.SendPropertyChanged("Address");
                }
            }
        }
        
        /// <summary>
        /// Shipping address reference on ShippingAddressFK. It uses the address's RequestForQuotes1
        /// collection, so an Address used for both billing and shipping lists this request in two
        /// collections.
        /// </summary>
        private EntityRef<Address> _Address1;
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="Address_RequestForQuote1", Storage="_Address1", ThisKey="ShippingAddressFK", OtherKey="AddressPK", IsForeignKey=true)]
        public Address Address1
        {
            get
            {
                return this._Address1.Entity;
            }
            set
            {
                Address previousValue = this._Address1.Entity;
                if (((previousValue != value)
                            || (this._Address1.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._Address1.Entity = null;
                        previousValue.RequestForQuotes1.Remove(this);
                    }
                    this._Address1.Entity = value;
                    if ((value != null))
                    {
                        value.RequestForQuotes1.Add(this);
                        this._ShippingAddressFK = value.AddressPK;
                    }
                    else
                    {
                        this._ShippingAddressFK = default(Nullable<int>);
                    }
                    this.SendPropertyChanged("Address1");
                }
            }
        }
        
        /// <summary>
        /// Currency reference keyed by CurrencyCodeFK against CurrencyCodePK. The setter moves this
        /// request between CurrencyCode.RequestForQuotes collections and copies the new key.
        /// </summary>
        private EntityRef<CurrencyCode> _CurrencyCode;
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="CurrencyCode_RequestForQuote", Storage="_CurrencyCode", ThisKey="CurrencyCodeFK", OtherKey="CurrencyCodePK", IsForeignKey=true)]
        public CurrencyCode CurrencyCode
        {
            get
            {
                return this._CurrencyCode.Entity;
            }
            set
            {
                CurrencyCode previousValue = this._CurrencyCode.Entity;
                if (((previousValue != value) 
                            || (this._CurrencyCode.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._CurrencyCode.Entity = null;
                        previousValue.RequestForQuotes.Remove(this);
                    }
                    this._CurrencyCode.Entity = value;
                    if ((value != null))
                    {
                        value.RequestForQuotes.Add(this);
                        this._CurrencyCodeFK = value.CurrencyCodePK;
                    }
                    else
                    {
                        this._CurrencyCodeFK = default(Nullable<int>);
                    }
                    this.SendPropertyChanged("CurrencyCode");
                }
            }
        }
        
        /// <summary>
        /// Discount reference. Assigning null removes this request from the old discount's
        /// RequestForQuotes and sets DiscountFK to null.
        /// </summary>
        private EntityRef<Discount> _Discount;
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="Discount_RequestForQuote", Storage="_Discount", ThisKey="DiscountFK", OtherKey="DiscountPK", IsForeignKey=true)]
        public Discount Discount
        {
            get
            {
                return this._Discount.Entity;
            }
            set
            {
                Discount previousValue = this._Discount.Entity;
                if (((previousValue != value)
                            || (this._Discount.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._Discount.Entity = null;
                        previousValue.RequestForQuotes.Remove(this);
                    }
                    this._Discount.Entity = value;
                    if ((value != null))
                    {
                        value.RequestForQuotes.Add(this);
                        this._DiscountFK = value.DiscountPK;
                    }
                    else
                    {
                        this._DiscountFK = default(Nullable<int>);
                    }
                    this.SendPropertyChanged("Discount");
                }
            }
        }
        
        /// <summary>
        /// Division reference keyed by DivisionFK, using the same detach, assign, attach and
        /// key-copy sequence as the address references.
        /// </summary>
        private EntityRef<Division> _Division;
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="Division_RequestForQuote", Storage="_Division", ThisKey="DivisionFK", OtherKey="DivisionPK", IsForeignKey=true)]
        public Division Division
        {
            get
            {
                return this._Division.Entity;
            }
            set
            {
                Division previousValue = this._Division.Entity;
                if (((previousValue != value) 
                            || (this._Division.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._Division.Entity = null;
                        previousValue.RequestForQuotes.Remove(this);
                    }
                    this._Division.Entity = value;
                    if ((value != null))
                    {
                        value.RequestForQuotes.Add(this);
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
        
        /// <summary>
        /// Buyer reference on BuyerFK, through Party.RequestForQuotes. The three Party references
        /// use RequestForQuotes, RequestForQuotes1 and RequestForQuotes2 respectively, so a Party
        /// acting as buyer, customer and salesperson appears once in each.
        /// </summary>
        private EntityRef<Party> _Party;
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="Party_RequestForQuote", Storage="_Party", ThisKey="BuyerFK", OtherKey="PartyPK", IsForeignKey=true)]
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
                        previousValue.RequestForQuotes.Remove(this);
                    }
                    this._Party.Entity = value;
                    if ((value != null))
                    {
                        value.RequestForQuotes.Add(this);
                        this._BuyerFK = value.PartyPK;
                    }
                    else
                    {
                        this._BuyerFK = default(Nullable<int>);
                    }
                    this.SendPropertyChanged("Party");
                }
            }
        }
        
        /// <summary>
        /// Customer reference on CustomerFK, through Party.RequestForQuotes1; Customer is its
        /// alias.
        /// </summary>
        private EntityRef<Party> _Party1;
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="Party_RequestForQuote1", Storage="_Party1", ThisKey="CustomerFK", OtherKey="PartyPK", IsForeignKey=true)]
        public Party Party1
        {
            get
            {
                return this._Party1.Entity;
            }
            set
            {
                Party previousValue = this._Party1.Entity;
                if (((previousValue != value) 
                            || (this._Party1.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._Party1.Entity = null;
                        previousValue.RequestForQuotes1.Remove(this);
                    }
                    this._Party1.Entity = value;
                    if ((value != null))
                    {
                        value.RequestForQuotes1.Add(this);
                        this._CustomerFK = value.PartyPK;
                    }
                    else
                    {
                        this._CustomerFK = default(Nullable<int>);
                    }
                    this.SendPropertyChanged("Party1");
                }
            }
        }
        
        /// <summary>
        /// Salesperson reference on SalespersonFK, through Party.RequestForQuotes2; Salesperson is
        /// its alias.
        /// </summary>
        private EntityRef<Party> _Party2;
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="Party_RequestForQuote2", Storage="_Party2", ThisKey="SalespersonFK", OtherKey="PartyPK", IsForeignKey=true)]
        public Party Party2
        {
            get
            {
                return this._Party2.Entity;
            }
            set
            {
                Party previousValue = this._Party2.Entity;
                if (((previousValue != value) 
                            || (this._Party2.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._Party2.Entity = null;
                        previousValue.RequestForQuotes2.Remove(this);
                    }
                    this._Party2.Entity = value;
                    if ((value != null))
                    {
                        value.RequestForQuotes2.Add(this);
                        this._SalespersonFK = value.PartyPK;
                    }
                    else
                    {
                        this._SalespersonFK = default(Nullable<int>);
                    }
                    this.SendPropertyChanged("Party2");
                }
            }
        }
        
        /// <summary>
        /// Project reference on ProjectFK. When a project is assigned, ProjectFK takes its
        /// ProjectPK.
        /// </summary>
        private EntityRef<Project> _Project;
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="Project_RequestForQuote", Storage="_Project", ThisKey="ProjectFK", OtherKey="ProjectPK", IsForeignKey=true)]
        public Project Project
        {
            get
            {
                return this._Project.Entity;
            }
            set
            {
                Project previousValue = this._Project.Entity;
                if (((previousValue != value) 
                            || (this._Project.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._Project.Entity = null;
                        previousValue.RequestForQuotes.Remove(this);
                    }
                    this._Project.Entity = value;
                    if ((value != null))
                    {
                        value.RequestForQuotes.Add(this);
                        this._ProjectFK = value.ProjectPK;
                    }
                    else
                    {
                        this._ProjectFK = default(Nullable<int>);
                    }
                    this.SendPropertyChanged("Project");
                }
            }
        }
        
        /// <summary>
        /// Status reference on RequestForQuoteStatusFK. Assigning a status copies its
        /// RequestForQuoteStatusPK into the key and adds this request to that status's
        /// RequestForQuotes.
        /// </summary>
        private EntityRef<RequestForQuoteStatus> _RequestForQuoteStatus;
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="RequestForQuoteStatus_RequestForQuote", Storage="_RequestForQuoteStatus", ThisKey="RequestForQuoteStatusFK", OtherKey="RequestForQuoteStatusPK", IsForeignKey=true)]
        public RequestForQuoteStatus RequestForQuoteStatus
        {
            get
            {
                return this._RequestForQuoteStatus.Entity;
            }
            set
            {
                RequestForQuoteStatus previousValue = this._RequestForQuoteStatus.Entity;
                if (((previousValue != value) 
                            || (this._RequestForQuoteStatus.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._RequestForQuoteStatus.Entity = null;
                        previousValue.RequestForQuotes.Remove(this);
                    }
                    this._RequestForQuoteStatus.Entity = value;
                    if ((value != null))
                    {
                        value.RequestForQuotes.Add(this);
                        this._RequestForQuoteStatusFK = value.RequestForQuoteStatusPK;
                    }
                    else
                    {
                        this._RequestForQuoteStatusFK = default(Nullable<int>);
                    }
                    this.SendPropertyChanged("RequestForQuoteStatus");
                }
            }
        }
        
        /// <summary>
        /// ShipVia reference on ShipViaFK. Assigning the same ShipVia twice runs the body only the
        /// first time on a fresh instance; after that the guard skips it.
        /// </summary>
        private EntityRef<ShipVia> _ShipVia;
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="ShipVia_RequestForQuote", Storage="_ShipVia", ThisKey="ShipViaFK", OtherKey="ShipViaPK", IsForeignKey=true)]
        public ShipVia ShipVia
        {
            get
            {
                return this._ShipVia.Entity;
            }
            set
            {
                ShipVia previousValue = this._ShipVia.Entity;
                if (((previousValue != value) 
                            || (this._ShipVia.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._ShipVia.Entity = null;
                        previousValue.RequestForQuotes.Remove(this);
                    }
                    this._ShipVia.Entity = value;
                    if ((value != null))
                    {
                        value.RequestForQuotes.Add(this);
                        this._ShipViaFK = value.ShipViaPK;
                    }
                    else
                    {
                        this._ShipViaFK = default(Nullable<int>);
                    }
                    this.SendPropertyChanged("ShipVia");
                }
            }
        }
        
        /// <summary>
        /// Term reference on TermFK. Replacing one term with another removes this request from the
        /// old term's RequestForQuotes before adding it to the new one's.
        /// </summary>
        private EntityRef<Term> _Term;
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="Term_RequestForQuote", Storage="_Term", ThisKey="TermFK", OtherKey="TermPK", IsForeignKey=true)]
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
                        previousValue.RequestForQuotes.Remove(this);
                    }
                    this._Term.Entity = value;
                    if ((value != null))
                    {
                        value.RequestForQuotes.Add(this);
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
        
        /// <summary>
        /// Approver reference on ApproverFK, through User.RequestForQuotes; ApprovedBy is its
        /// alias. Assigning it does not set ApproveDate.
        /// </summary>
        private EntityRef<User> _User;
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="User_RequestForQuote", Storage="_User", ThisKey="ApproverFK", OtherKey="UserPK", IsForeignKey=true)]
        public User User
        {
            get
            {
                return this._User.Entity;
            }
            set
            {
                User previousValue = this._User.Entity;
                if (((previousValue != value) 
                            || (this._User.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._User.Entity = null;
                        previousValue.RequestForQuotes.Remove(this);
                    }
                    this._User.Entity = value;
                    if ((value != null))
                    {
                        value.RequestForQuotes.Add(this);
                        this._ApproverFK = value.UserPK;
                    }
                    else
                    {
                        this._ApproverFK = default(Nullable<int>);
                    }
                    this.SendPropertyChanged("User");
                }
            }
        }
        
        /// <summary>
        /// Estimator reference on AssignedEstimatorFK, through User.RequestForQuotes1;
        /// AssignedEstimator is its alias.
        /// </summary>
        private EntityRef<User> _User1;
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="User_RequestForQuote1", Storage="_User1", ThisKey="AssignedEstimatorFK", OtherKey="UserPK", IsForeignKey=true)]
        public User User1
        {
            get
            {
                return this._User1.Entity;
            }
            set
            {
                User previousValue = this._User1.Entity;
                if (((previousValue != value) 
                            || (this._User1.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._User1.Entity = null;
                        previousValue.RequestForQuotes1.Remove(this);
                    }
                    this._User1.Entity = value;
                    if ((value != null))
                    {
                        value.RequestForQuotes1.Add(this);
                        this._AssignedEstimatorFK = value.UserPK;
                    }
                    else
                    {
                        this._AssignedEstimatorFK = default(Nullable<int>);
                    }
                    this.SendPropertyChanged("User1");
                }
            }
        }

        #endregion

        #region Event Handlers/Methods

        /// <summary>
        /// A single static instance is shared by every raise, so PropertyChanging carries the same
        /// argument whichever property changes and allocates nothing per change. A listener that
        /// needs the property name must use PropertyChanged.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
        
        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Raises PropertyChanging with the shared argument when there are subscribers and does
        /// nothing otherwise. Every setter and all four attach and detach callbacks call it before
        /// they change state.
        /// </summary>
        protected virtual void SendPropertyChanging() 
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }
        
        /// <summary>
        /// Raises PropertyChanged with the name of the property just changed, allocating new
        /// arguments each time. Association setters pass the association name, such as Address, not
        /// the key column name.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName) 
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        
        /// <summary>
        /// Add callback of Documents. It marks this entity as changing, then points the added
        /// Document's RequestForQuote at this request, so adding to the collection also sets the
        /// child's side of the link.
        /// </summary>
        private void attach_Documents(Document entity)
        {
            this.SendPropertyChanging();
            entity.RequestForQuote = this;
        }
        
        /// <summary>
        /// Remove callback of Documents. It marks this entity as changing and clears the removed
        /// Document's RequestForQuote.
        /// </summary>
        private void detach_Documents(Document entity)
        {
            this.SendPropertyChanging();
            entity.RequestForQuote = null;
        }
        
        /// <summary>
        /// Add callback of RequestForQuoteLines. It sets the added line's RequestForQuote to this
        /// request.
        /// </summary>
        private void attach_RequestForQuoteLines(RequestForQuoteLine entity)
        {
            this.SendPropertyChanging();
            entity.RequestForQuote = this;
        }
        
        /// <summary>
        /// Remove callback of RequestForQuoteLines. ReplaceRequestForQuoteLine and
        /// DeleteRequestForQuoteLine reach it when they remove a line with Id 0 from the EntitySet,
        /// and it clears that line's RequestForQuote.
        /// </summary>
        private void detach_RequestForQuoteLines(RequestForQuoteLine entity)
        {
            this.SendPropertyChanging();
            entity.RequestForQuote = null;
        }

        #endregion

        /// <summary>
        /// Maps the Id declared by BusinessEntityBase onto the identity key. Id is 0 on a new
        /// instance until the insert writes the key back, and setting Id raises the
        /// RequestForQuotePK change events.
        /// </summary>
        public override int Id
        {
            get { return this.RequestForQuotePK; }
            set { this.RequestForQuotePK = value; }
        }

        /// <summary>
        /// BillingAddress and ShippingAddress forward to Address and Address1, so assigning through
        /// them runs the full association setters, including the back-collection updates and the
        /// key copies.
        /// </summary>
        public Address BillingAddress
        {
            get { return this.Address; }
            set { this.Address = value; }
        }

        public Address ShippingAddress
        {
            get { return this.Address1; }
            set { this.Address1 = value; }
        }

        /// <summary>
        /// Customer is Party1 (CustomerFK), Salesperson is Party2 (SalespersonFK) and Buyer is
        /// Party (BuyerFK); the numbered names do not follow the order of the aliases.
        /// </summary>
        public Party Customer
        {
            get { return this.Party1; }
            set { this.Party1 = value; }
        }

        public Party Salesperson
        {
            get { return this.Party2; }
            set { this.Party2 = value; }
        }

        public Party Buyer
        {
            get { return this.Party; }
            set { this.Party = value; }
        }

        /// <summary>
        /// ApprovedBy is User (ApproverFK) and AssignedEstimator is User1 (AssignedEstimatorFK).
        /// </summary>
        public User ApprovedBy
        {
            get { return this.User; }
            set { this.User = value; }
        }

        public User AssignedEstimator
        {
            get { return this.User1; }
            set { this.User1 = value; }
        }

        /// <summary>
        /// Builds a one-line city, state and zip string for billing, preferring the linked Address
        /// over the stored text columns.
        /// </summary>
        public string BillingCityStateZipDisplay
        {
            get
            {

                // The linked address is used only when it exists and has a State. Reading
                // BillingAddress may load the Address on demand when the entity came from a
                // DataContext with deferred loading.
                if (this.BillingAddress != null && this.BillingAddress.State != null)
                {
                    // Example: City Riverton, State.Code WY and ZipCode 82501 give "Riverton, WY
                    // 82501".
                    return this.BillingAddress.City + ", " + this.BillingAddress.State.Code + " " + this.BillingAddress.ZipCode;
                }
                else
                {
                    // The fallback uses the request's own columns and has no state part. Null
                    // parts concatenate as empty text, so with both parts null the result is ", ",
                    // and with only the city Riverton it is "Riverton, ".
                    return this.BillingAddressCity + ", " + this.BillingAddressZipCode;
                }
            }
        }

        /// <summary>
        /// Follows the same rules as the billing display, reading ShippingAddress (Address1) first
        /// and ShippingAddressCity and ShippingAddressZipCode otherwise.
        /// </summary>
        public string ShippingCityStateZipDisplay
        {
            get
            {

                if (this.ShippingAddress != null && this.ShippingAddress.State != null)
                {
                    return this.ShippingAddress.City + ", " + this.ShippingAddress.State.Code + " " + this.ShippingAddress.ZipCode;
                }
                else
                {
                    return this.ShippingAddressCity + ", " + this.ShippingAddressZipCode;
                }
            }
        }

        /// <summary>
        /// Working list of lines for in-memory editing, separate from the mapped
        /// RequestForQuoteLines EntitySet. Adding a line here does not attach it to this request
        /// for saving.
        /// </summary>
        private ObservableCollection<RequestForQuoteLine> _requestForQuoteLineList  = new ObservableCollection<RequestForQuoteLine>();
        /// <summary>
        /// Lines removed through DeleteRequestForQuoteLine are collected here so a caller can act
        /// on them later. Nothing in this class clears the list except replacing
        /// RequestForQuoteLineList.
        /// </summary>
        private ObservableCollection<RequestForQuoteLine> _deletedRequestForQuoteLineList = new ObservableCollection<RequestForQuoteLine>();

        /// <summary>
        /// The getter returns the live collection, so callers that add or remove directly bypass
        /// the deleted-list bookkeeping of DeleteRequestForQuoteLine.
        /// </summary>
        public ObservableCollection<RequestForQuoteLine> RequestForQuoteLineList
        {
            get
            {
                return this._requestForQuoteLineList;
            }
            // Replacing the working list also resets the deleted list. A non-null list starts a
            // fresh, empty deleted list and discards any deletions recorded so far. A null list
            // makes both null, after which AddRequestForQuoteLine, ReplaceRequestForQuoteLine and
            // DeleteRequestForQuoteLine throw NullReferenceException.
            set
            {
                _requestForQuoteLineList = value;

                if (_requestForQuoteLineList != null)
                {
                    _deletedRequestForQuoteLineList = new ObservableCollection<RequestForQuoteLine>();
                }
                else
                {
                    _deletedRequestForQuoteLineList = null;
                }
            }
        }

        /// <summary>
        /// Read-only access to the deleted list; the list itself can be reset only through the
        /// RequestForQuoteLineList setter.
        /// </summary>
        public ObservableCollection<RequestForQuoteLine> DeletedRequestForQuoteLineList
        {
            get
            {
                return this._deletedRequestForQuoteLineList;
            }
        }

        /// <summary>
        /// Appends to the working list only. Duplicates are allowed, and the EntitySet and the
        /// deleted list are left untouched.
        /// </summary>
        public void AddRequestForQuoteLine(RequestForQuoteLine requestForQuoteLine)
        {
            RequestForQuoteLineList.Add(requestForQuoteLine);
        }

        /// <summary>
        /// Swaps a line in place, keeping its position so the order seen by bound views is
        /// preserved. The old line is not recorded in DeletedRequestForQuoteLineList.
        /// </summary>
        public void ReplaceRequestForQuoteLine(RequestForQuoteLine oldRequestForQuoteLine, RequestForQuoteLine newRequestForQuoteLine)
        {
            // IndexOf matches by Equals. If the old line is absent, it returns -1 and RemoveAt
            // throws ArgumentOutOfRangeException before anything has changed.
            int position = RequestForQuoteLineList.IndexOf(oldRequestForQuoteLine);
            // Example: with lines [A, B, C], replacing B with D gives position 1, so the list
            // becomes [A, C] and then [A, D, C].
            RequestForQuoteLineList.RemoveAt(position);

            // try to prevent orphaned objects on replacement.
            if (oldRequestForQuoteLine.Id == 0 && this.RequestForQuoteLines != null)
            {
                // Removing a line from the EntitySet runs detach_RequestForQuoteLines, which
                // clears the old line's RequestForQuote. Lines with a non-zero Id stay in
                // RequestForQuoteLines.
                this.RequestForQuoteLines.Remove(oldRequestForQuoteLine);
            }
            
            // The new line goes into the working list only; it is not added to
            // RequestForQuoteLines here.
            RequestForQuoteLineList.Insert(position, newRequestForQuoteLine);
        }

        /// <summary>
        /// Moves a line from the working list to the deleted list, and takes a line with Id 0 out
        /// of the mapped EntitySet.
        /// </summary>
        public void DeleteRequestForQuoteLine(RequestForQuoteLine requestForQuoteLine)
        {
            // The line is recorded as deleted before it is removed, whether or not it was in the
            // working list. Deleting a line twice, or deleting a line that is not in the list,
            // still adds it to the deleted list each time.
            DeletedRequestForQuoteLineList.Add(requestForQuoteLine);
            // Remove drops only the first occurrence and returns false, without throwing, when the
            // line is absent.
            RequestForQuoteLineList.Remove(requestForQuoteLine);

            // try to prevent orphaned objects on replacement.
            if (requestForQuoteLine.Id == 0 && this.RequestForQuoteLines != null) 
            {
                // Only a line with Id 0 leaves the mapped EntitySet, and the detach callback then
                // clears its RequestForQuote. A line with any other Id keeps its link in
                // RequestForQuoteLines.
                this.RequestForQuoteLines.Remove(requestForQuoteLine);
            }
        }
    }
}
