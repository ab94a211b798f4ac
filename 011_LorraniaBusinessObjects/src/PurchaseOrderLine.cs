/*
 * Maps one purchase order line row to an entity that LINQ to SQL can load, track and save, and
 * computes the line's money totals. Every mapped setter raises PropertyChanging before a real
 * change and PropertyChanged after it, which is how the data context and any bound UI learn of
 * edits. Raw key setters refuse changes once the matching association is loaded. Association
 * setters and EntitySet callbacks keep both sides of each parent and child link in step. Calculate
 * reads this line, the passed purchase order and its billing address, then writes price, minimum,
 * taxes, miscellaneous totals and extended amounts back through the setters.
 */
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.ComponentModel;
using System;
using System.Collections.ObjectModel;

namespace Lorrania.BusinessObjects
{
    /// <summary>
    /// LINQ to SQL maps this class to dbo.PurchaseOrderLine. Every column below uses
    /// UpdateCheck.Never, so on update only the LastAccess rowversion is compared for optimistic
    /// concurrency. Implementing INotifyPropertyChanging lets the data context learn of edits as
    /// they happen, instead of keeping a snapshot of each loaded row.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.PurchaseOrderLine")]
    public class PurchaseOrderLine : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// Builds the two child EntitySets with attach and detach callbacks. As a result, adding a
        /// child to either set, or removing one, also sets or clears that child's PurchaseOrderLine
        /// reference.
        /// </summary>
        public PurchaseOrderLine()
        {
            this._PurchaseOrderLineRequirements = new EntitySet<PurchaseOrderLineRequirement>(new Action<PurchaseOrderLineRequirement>(this.attach_PurchaseOrderLineRequirements), new Action<PurchaseOrderLineRequirement>(this.detach_PurchaseOrderLineRequirements));
            this._PurchaseOrderReceivingLines = new EntitySet<PurchaseOrderReceivingLine>(new Action<PurchaseOrderReceivingLine>(this.attach_PurchaseOrderReceivingLines), new Action<PurchaseOrderReceivingLine>(this.detach_PurchaseOrderReceivingLines));
            // A default EntityRef holds no entity and reports HasLoadedOrAssignedValue as false.
            // The raw key setters rely on this to accept direct key values until a reference is
            // assigned or loaded.
            this._GeneralLedgerAccount = default(EntityRef<GeneralLedgerAccount>);
            this._Item = default(EntityRef<Item>);
            this._PurchaseOrder = default(EntityRef<PurchaseOrder>);
            this._PurchaseOrderLineStatus = default(EntityRef<PurchaseOrderLineStatus>);
            this._UnitOfMeasureSet = default(EntityRef<UnitOfMeasureSet>);
        }

        /// <summary>
        /// Database identity key. It is zero on a new line until insert. Id wraps this key, and the
        /// requirement methods below treat an Id of zero as marking an unsaved sub-line.
        /// </summary>
        private int _PurchaseOrderLinePK;
        
        /// <summary>
        /// Raw foreign keys, each paired with an EntityRef further down. Once that reference is
        /// loaded or assigned, the key setter throws, so from then on keys change only through the
        /// association properties.
        /// </summary>
        private System.Nullable<int> _PurchaseOrderFK;

        private System.Nullable<int> _ItemFK;

        private System.Nullable<int> _UnitOfMeasureSetFK;

        private System.Nullable<int> _GeneralLedgerAccountFK;

        private System.Nullable<int> _PurchaseOrderLineStatusFK;

        private System.Nullable<int> _LineReferenceNumber;

        private System.Nullable<bool> _BlanketPurchaseOrder;

        private System.Nullable<bool> _CertificationsRequired;

        /// <summary>
        /// When true, Calculate prices the line as a single lot. Quantity is replaced by one, so
        /// the pre-tax base is Price times VendorUnit whatever Quantity holds.
        /// </summary>
        private System.Nullable<bool> _LotPrice;

        private System.Nullable<bool> _PopUpNotifyComment;

        private System.Nullable<bool> _PurchaseToJob;

        private System.Nullable<bool> _ReceivingHold;

        private System.Nullable<bool> _Rejected;

        private System.Nullable<bool> _RestrictionOfHazardousSubstancesCompliant;

        private System.Nullable<bool> _Taxable;

        private string _PartNumber;

        private string _Revision;

        private string _Description;

        private string _VendorPartNumber;

        private string _SerialNumber;

        private System.Nullable<decimal> _StockWidth;

        private System.Nullable<decimal> _StockLength;

        /// <summary>
        /// Multiplier in the pre-tax base alongside quantity and price. Calculate counts null as
        /// zero, which makes the product zero and leaves only the minimum charge.
        /// </summary>
        private System.Nullable<decimal> _VendorUnit;

        private System.Nullable<decimal> _Quantity;

        private System.Nullable<decimal> _WeightPerPiece;

        private System.Nullable<decimal> _ExtendedWeight;

        /// <summary>
        /// Home-currency unit price. Calculate reads it when the order shows home currency and
        /// derives ForeignCurrencyPrice from it. Otherwise it overwrites Price from
        /// ForeignCurrencyPrice, so the side not being shown is replaced on every calculation.
        /// </summary>
        private System.Nullable<decimal> _Price;

        private System.Nullable<decimal> _ForeignCurrencyPrice;

        private System.Nullable<decimal> _QuantityReceived;

        /// <summary>
        /// Floor for the pre-tax base in home currency. ForeignCurrencyMinimum is the same floor in
        /// foreign currency and is converted by the same rule as the price.
        /// </summary>
        private System.Nullable<decimal> _Minimum;

        private System.Nullable<decimal> _ForeignCurrencyMinimum;

        /// <summary>
        /// Extra charges, three per currency. Calculate adds them after taxes, so they are never
        /// taxed. The home and foreign sets are summed separately with no conversion between them.
        /// </summary>
        private System.Nullable<decimal> _MiscellaneousAmount1;

        private System.Nullable<decimal> _MiscellaneousAmount2;

        private System.Nullable<decimal> _MiscellaneousAmount3;

        /// <summary>
        /// Calculate writes this as the sum of the three miscellaneous amounts. A value set
        /// directly is replaced on the next calculation.
        /// </summary>
        private System.Nullable<decimal> _TotalMiscellaneousAmount;

        /// <summary>
        /// Per-tax amounts written by Calculate. They are zero when the line is not taxable and
        /// null when Calculate runs without a purchase order.
        /// </summary>
        private System.Nullable<decimal> _SalesTax1Amount;

        private System.Nullable<decimal> _SalesTax2Amount;

        private System.Nullable<decimal> _SalesTax3Amount;

        private System.Nullable<decimal> _SalesTax4Amount;

        /// <summary>
        /// Final home-currency line total: the floored base, plus the taxes, plus the miscellaneous
        /// total.
        /// </summary>
        private System.Nullable<decimal> _ExtendedAmount;

        private System.Nullable<decimal> _ForeignCurrencyMiscellaneousAmount1;

        private System.Nullable<decimal> _ForeignCurrencyMiscellaneousAmount2;

        private System.Nullable<decimal> _ForeignCurrencyMiscellaneousAmount3;

        private System.Nullable<decimal> _ForeignCurrencyTotalMiscellaneousAmount;

        private System.Nullable<decimal> _ForeignCurrencySalesTax1Amount;

        private System.Nullable<decimal> _ForeignCurrencySalesTax2Amount;

        private System.Nullable<decimal> _ForeignCurrencySalesTax3Amount;

        private System.Nullable<decimal> _ForeignCurrencySalesTax4Amount;

        private System.Nullable<decimal> _ForeignCurrencyExtendedAmount;

        private System.Nullable<System.DateTime> _CreateDate;

        private System.Nullable<System.DateTime> _ClosedDate;

        private System.Nullable<System.DateTime> _RequiredDate;

        private System.Nullable<System.DateTime> _PromiseDate;

        private string _Comment;

        private string _NotifyComment;

        private global::System.Data.Linq.Binary _LastAccess;

        /// <summary>
        /// Child sets joined to this line through each child's PurchaseOrderLineFK. They are
        /// created in the constructor and never replaced, only refilled.
        /// </summary>
        private EntitySet<PurchaseOrderLineRequirement> _PurchaseOrderLineRequirements;

        private EntitySet<PurchaseOrderReceivingLine> _PurchaseOrderReceivingLines;

        /// <summary>
        /// Parent references. Each association setter below keeps this EntityRef, the matching raw
        /// key field and the parent's PurchaseOrderLines collection in agreement.
        /// </summary>
        private EntityRef<GeneralLedgerAccount> _GeneralLedgerAccount;

        private EntityRef<Item> _Item;

        private EntityRef<PurchaseOrder> _PurchaseOrder;

        private EntityRef<PurchaseOrderLineStatus> _PurchaseOrderLineStatus;

        private EntityRef<UnitOfMeasureSet> _UnitOfMeasureSet;
    
        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// One shared args instance with an empty property name is reused for every
        /// PropertyChanging raise. The change tracker only needs to know the entity is about to
        /// change, not which member is changing.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        // Foundation
        
        private bool _Picked = false;

        /// <summary>
        /// Unmapped working values with no column attribute, so LINQ to SQL neither loads nor saves
        /// them. Each new instance starts with QuantityPerBox at zero and with the box count and
        /// box number at one.
        /// </summary>
        private decimal _QuantityPerBox = 0;
        
        private int _NumberOfBox = 1;
        
        private int _BoxNumber = 1;

        // List
        
        private ObservableCollection<PurchaseOrderLineRequirement> _purchaseOrderLineRequirementList = new ObservableCollection<PurchaseOrderLineRequirement>();
        
        /// <summary>
        /// Requirements removed through DeletePurchaseOrderLineRequirementList collect here. Both
        /// this list and the working list above are separate from the PurchaseOrderLineRequirements
        /// EntitySet, and nothing in this class fills them from it.
        /// </summary>
        private ObservableCollection<PurchaseOrderLineRequirement> _deletedPurchaseOrderLineRequirementList = new ObservableCollection<PurchaseOrderLineRequirement>();

    	/// <summary>
    	/// Identity primary key. IsDbGenerated leaves it out of inserts, and AutoSync.OnInsert
    	/// reads the generated value back afterwards. A value set on a new line is therefore not
    	/// sent to the database.
    	/// </summary>
    	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PurchaseOrderLinePK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
        public int PurchaseOrderLinePK
        {
            get
            {
                return this._PurchaseOrderLinePK;
            }
            set
            {
                // The equality guard means assigning the current value raises no events and does
                // not mark the entity as changed. Every scalar setter below follows the same
                // pattern.
                if ((this._PurchaseOrderLinePK != value))
                {
                    // PropertyChanging goes out before the field changes, so the change tracker
                    // can capture the original value first. With the order reversed, the tracker
                    // would record the new value as the original.
                    this.SendPropertyChanging();
                    this._PurchaseOrderLinePK = value;
                    this.SendPropertyChanged("PurchaseOrderLinePK");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PurchaseOrderFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<int> PurchaseOrderFK
        {
            get
            {
                return this._PurchaseOrderFK;
            }
            set
            {
                if ((this._PurchaseOrderFK != value))
                {
                    // Throws while the PurchaseOrder reference is loaded or assigned, because
                    // otherwise the key and the reference could disagree. Once the reference is
                    // set, change the parent through the PurchaseOrder property.
                    if (this._PurchaseOrder.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._PurchaseOrderFK = value;
                    this.SendPropertyChanged("PurchaseOrderFK");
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

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GeneralLedgerAccountFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<int> GeneralLedgerAccountFK
        {
            get
            {
                return this._GeneralLedgerAccountFK;
            }
            set
            {
                if ((this._GeneralLedgerAccountFK != value))
                {
                    if (this._GeneralLedgerAccount.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._GeneralLedgerAccountFK = value;
                    this.SendPropertyChanged("GeneralLedgerAccountFK");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PurchaseOrderLineStatusFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<int> PurchaseOrderLineStatusFK
        {
            get
            {
                return this._PurchaseOrderLineStatusFK;
            }
            set
            {
                if ((this._PurchaseOrderLineStatusFK != value))
                {
                    if (this._PurchaseOrderLineStatus.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._PurchaseOrderLineStatusFK = value;
                    this.SendPropertyChanged("PurchaseOrderLineStatusFK");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LineReferenceNumber", DbType="Int", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<int> LineReferenceNumber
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
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BlanketPurchaseOrder", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<bool> BlanketPurchaseOrder
        {
            get
            {
                return this._BlanketPurchaseOrder;
            }
            set
            {
                if ((this._BlanketPurchaseOrder != value))
                {
                    this.SendPropertyChanging();
                    this._BlanketPurchaseOrder = value;
                    this.SendPropertyChanged("BlanketPurchaseOrder");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CertificationsRequired", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<bool> CertificationsRequired
        {
            get
            {
                return this._CertificationsRequired;
            }
            set
            {
                if ((this._CertificationsRequired != value))
                {
                    this.SendPropertyChanging();
                    this._CertificationsRequired = value;
                    this.SendPropertyChanged("CertificationsRequired");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LotPrice", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<bool> LotPrice
        {
            get
            {
                return this._LotPrice;
            }
            set
            {
                if ((this._LotPrice != value))
                {
                    this.SendPropertyChanging();
                    this._LotPrice = value;
                    this.SendPropertyChanged("LotPrice");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PopUpNotifyComment", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<bool> PopUpNotifyComment
        {
            get
            {
                return this._PopUpNotifyComment;
            }
            set
            {
                if ((this._PopUpNotifyComment != value))
                {
                    this.SendPropertyChanging();
                    this._PopUpNotifyComment = value;
                    this.SendPropertyChanged("PopUpNotifyComment");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PurchaseToJob", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<bool> PurchaseToJob
        {
            get
            {
                return this._PurchaseToJob;
            }
            set
            {
                if ((this._PurchaseToJob != value))
                {
                    this.SendPropertyChanging();
                    this._PurchaseToJob = value;
                    this.SendPropertyChanged("PurchaseToJob");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ReceivingHold", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<bool> ReceivingHold
        {
            get
            {
                return this._ReceivingHold;
            }
            set
            {
                if ((this._ReceivingHold != value))
                {
                    this.SendPropertyChanging();
                    this._ReceivingHold = value;
                    this.SendPropertyChanged("ReceivingHold");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Rejected", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<bool> Rejected
        {
            get
            {
                return this._Rejected;
            }
            set
            {
                if ((this._Rejected != value))
                {
                    this.SendPropertyChanging();
                    this._Rejected = value;
                    this.SendPropertyChanged("Rejected");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RestrictionOfHazardousSubstancesCompliant", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<bool> RestrictionOfHazardousSubstancesCompliant
        {
            get
            {
                return this._RestrictionOfHazardousSubstancesCompliant;
            }
            set
            {
                if ((this._RestrictionOfHazardousSubstancesCompliant != value))
                {
                    this.SendPropertyChanging();
                    this._RestrictionOfHazardousSubstancesCompliant = value;
                    this.SendPropertyChanged("RestrictionOfHazardousSubstancesCompliant");
                }
            }
        }
        
        /// <summary>
        /// Only true makes Calculate add taxes; null behaves like false.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Taxable", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<bool> Taxable
        {
            get
            {
                return this._Taxable;
            }
            set
            {
                if ((this._Taxable != value))
                {
                    this.SendPropertyChanging();
                    this._Taxable = value;
                    this.SendPropertyChanged("Taxable");
                }
            }
        }

        /// <summary>
        /// The NVarChar length in DbType describes the column only. This setter accepts a string of
        /// any length.
        /// </summary>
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

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_VendorPartNumber", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
        public string VendorPartNumber
        {
            get
            {
                return this._VendorPartNumber;
            }
            set
            {
                if ((this._VendorPartNumber != value))
                {
                    this.SendPropertyChanging();
                    this._VendorPartNumber = value;
                    this.SendPropertyChanged("VendorPartNumber");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SerialNumber", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
        public string SerialNumber
        {
            get
            {
                return this._SerialNumber;
            }
            set
            {
                if ((this._SerialNumber != value))
                {
                    this.SendPropertyChanging();
                    this._SerialNumber = value;
                    this.SendPropertyChanged("SerialNumber");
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
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StockLength", DbType="Decimal(15,5)", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<decimal> StockLength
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
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_VendorUnit", DbType="Decimal(20,8)", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<decimal> VendorUnit
        {
            get
            {
                return this._VendorUnit;
            }
            set
            {
                if ((this._VendorUnit != value))
                {
                    this.SendPropertyChanging();
                    this._VendorUnit = value;
                    this.SendPropertyChanged("VendorUnit");
                }
            }
        }
        
        /// <summary>
        /// Decimal(15,3) column. Calculate treats null as zero and ignores this value when LotPrice
        /// is true.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Quantity", DbType="Decimal(15,3)", UpdateCheck=UpdateCheck.Never)]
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
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WeightPerPiece", DbType="Decimal(15,3)", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<decimal> WeightPerPiece
        {
            get
            {
                return this._WeightPerPiece;
            }
            set
            {
                if ((this._WeightPerPiece != value))
                {
                    this.SendPropertyChanging();
                    this._WeightPerPiece = value;
                    this.SendPropertyChanged("WeightPerPiece");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ExtendedWeight", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<decimal> ExtendedWeight
        {
            get
            {
                return this._ExtendedWeight;
            }
            set
            {
                if ((this._ExtendedWeight != value))
                {
                    this.SendPropertyChanging();
                    this._ExtendedWeight = value;
                    this.SendPropertyChanged("ExtendedWeight");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Price", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<decimal> Price
        {
            get
            {
                return this._Price;
            }
            set
            {
                if ((this._Price != value))
                {
                    this.SendPropertyChanging();
                    this._Price = value;
                    this.SendPropertyChanged("Price");
                }
            }
        }

        /// <summary>
        /// Foreign-currency unit price. A value set directly survives only when the order does not
        /// show home currency. Otherwise the next Calculate overwrites it with Price times the
        /// conversion value.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ForeignCurrencyPrice", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<decimal> ForeignCurrencyPrice
        {
            get
            {
                return this._ForeignCurrencyPrice;
            }
            set
            {
                if ((this._ForeignCurrencyPrice != value))
                {
                    this.SendPropertyChanging();
                    this._ForeignCurrencyPrice = value;
                    this.SendPropertyChanged("ForeignCurrencyPrice");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuantityReceived", DbType="Decimal(15,3)", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<decimal> QuantityReceived
        {
            get
            {
                return this._QuantityReceived;
            }
            set
            {
                if ((this._QuantityReceived != value))
                {
                    this.SendPropertyChanging();
                    this._QuantityReceived = value;
                    this.SendPropertyChanged("QuantityReceived");
                }
            }
        }
        
        /// <summary>
        /// Home-currency minimum charge. Like Price, Calculate replaces it from the foreign value
        /// when the order does not show home currency.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Minimum", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<decimal> Minimum
        {
            get
            {
                return this._Minimum;
            }
            set
            {
                if ((this._Minimum != value))
                {
                    this.SendPropertyChanging();
                    this._Minimum = value;
                    this.SendPropertyChanged("Minimum");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ForeignCurrencyMinimum", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<decimal> ForeignCurrencyMinimum
        {
            get
            {
                return this._ForeignCurrencyMinimum;
            }
            set
            {
                if ((this._ForeignCurrencyMinimum != value))
                {
                    this.SendPropertyChanging();
                    this._ForeignCurrencyMinimum = value;
                    this.SendPropertyChanged("ForeignCurrencyMinimum");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MiscellaneousAmount1", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<decimal> MiscellaneousAmount1
        {
            get
            {
                return this._MiscellaneousAmount1;
            }
            set
            {
                if ((this._MiscellaneousAmount1 != value))
                {
                    this.SendPropertyChanging();
                    this._MiscellaneousAmount1 = value;
                    this.SendPropertyChanged("MiscellaneousAmount1");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MiscellaneousAmount2", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<decimal> MiscellaneousAmount2
        {
            get
            {
                return this._MiscellaneousAmount2;
            }
            set
            {
                if ((this._MiscellaneousAmount2 != value))
                {
                    this.SendPropertyChanging();
                    this._MiscellaneousAmount2 = value;
                    this.SendPropertyChanged("MiscellaneousAmount2");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MiscellaneousAmount3", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<decimal> MiscellaneousAmount3
        {
            get
            {
                return this._MiscellaneousAmount3;
            }
            set
            {
                if ((this._MiscellaneousAmount3 != value))
                {
                    this.SendPropertyChanging();
                    this._MiscellaneousAmount3 = value;
                    this.SendPropertyChanged("MiscellaneousAmount3");
                }
            }
        }
        
        /// <summary>
        /// Recomputed by Calculate from the three amounts above, so edits here do not feed into
        /// later calculations.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TotalMiscellaneousAmount", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<decimal> TotalMiscellaneousAmount
        {
            get
            {
                return this._TotalMiscellaneousAmount;
            }
            set
            {
                if ((this._TotalMiscellaneousAmount != value))
                {
                    this.SendPropertyChanging();
                    this._TotalMiscellaneousAmount = value;
                    this.SendPropertyChanged("TotalMiscellaneousAmount");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SalesTax1Amount", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<decimal> SalesTax1Amount
        {
            get
            {
                return this._SalesTax1Amount;
            }
            set
            {
                if ((this._SalesTax1Amount != value))
                {
                    this.SendPropertyChanging();
                    this._SalesTax1Amount = value;
                    this.SendPropertyChanged("SalesTax1Amount");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SalesTax2Amount", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<decimal> SalesTax2Amount
        {
            get
            {
                return this._SalesTax2Amount;
            }
            set
            {
                if ((this._SalesTax2Amount != value))
                {
                    this.SendPropertyChanging();
                    this._SalesTax2Amount = value;
                    this.SendPropertyChanged("SalesTax2Amount");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SalesTax3Amount", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<decimal> SalesTax3Amount
        {
            get
            {
                return this._SalesTax3Amount;
            }
            set
            {
                if ((this._SalesTax3Amount != value))
                {
                    this.SendPropertyChanging();
                    this._SalesTax3Amount = value;
                    this.SendPropertyChanged("SalesTax3Amount");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SalesTax4Amount", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<decimal> SalesTax4Amount
        {
            get
            {
                return this._SalesTax4Amount;
            }
            set
            {
                if ((this._SalesTax4Amount != value))
                {
                    this.SendPropertyChanging();
                    this._SalesTax4Amount = value;
                    this.SendPropertyChanged("SalesTax4Amount");
                }
            }
        }
        
        /// <summary>
        /// Holds the full line total after Calculate, including taxes and miscellaneous charges,
        /// not just quantity times price.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ExtendedAmount", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<decimal> ExtendedAmount
        {
            get
            {
                return this._ExtendedAmount;
            }
            set
            {
                if ((this._ExtendedAmount != value))
                {
                    this.SendPropertyChanging();
                    this._ExtendedAmount = value;
                    this.SendPropertyChanged("ExtendedAmount");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ForeignCurrencyMiscellaneousAmount1", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<decimal> ForeignCurrencyMiscellaneousAmount1
        {
            get
            {
                return this._ForeignCurrencyMiscellaneousAmount1;
            }
            set
            {
                if ((this._ForeignCurrencyMiscellaneousAmount1 != value))
                {
                    this.SendPropertyChanging();
                    this._ForeignCurrencyMiscellaneousAmount1 = value;
                    this.SendPropertyChanged("ForeignCurrencyMiscellaneousAmount1");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ForeignCurrencyMiscellaneousAmount2", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<decimal> ForeignCurrencyMiscellaneousAmount2
        {
            get
            {
                return this._ForeignCurrencyMiscellaneousAmount2;
            }
            set
            {
                if ((this._ForeignCurrencyMiscellaneousAmount2 != value))
                {
                    this.SendPropertyChanging();
                    this._ForeignCurrencyMiscellaneousAmount2 = value;
                    this.SendPropertyChanged("ForeignCurrencyMiscellaneousAmount2");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ForeignCurrencyMiscellaneousAmount3", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<decimal> ForeignCurrencyMiscellaneousAmount3
        {
            get
            {
                return this._ForeignCurrencyMiscellaneousAmount3;
            }
            set
            {
                if ((this._ForeignCurrencyMiscellaneousAmount3 != value))
                {
                    this.SendPropertyChanging();
                    this._ForeignCurrencyMiscellaneousAmount3 = value;
                    this.SendPropertyChanged("ForeignCurrencyMiscellaneousAmount3");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ForeignCurrencyTotalMiscellaneousAmount", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<decimal> ForeignCurrencyTotalMiscellaneousAmount
        {
            get
            {
                return this._ForeignCurrencyTotalMiscellaneousAmount;
            }
            set
            {
                if ((this._ForeignCurrencyTotalMiscellaneousAmount != value))
                {
                    this.SendPropertyChanging();
                    this._ForeignCurrencyTotalMiscellaneousAmount = value;
                    this.SendPropertyChanged("ForeignCurrencyTotalMiscellaneousAmount");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ForeignCurrencySalesTax1Amount", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<decimal> ForeignCurrencySalesTax1Amount
        {
            get
            {
                return this._ForeignCurrencySalesTax1Amount;
            }
            set
            {
                if ((this._ForeignCurrencySalesTax1Amount != value))
                {
                    this.SendPropertyChanging();
                    this._ForeignCurrencySalesTax1Amount = value;
                    this.SendPropertyChanged("ForeignCurrencySalesTax1Amount");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ForeignCurrencySalesTax2Amount", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<decimal> ForeignCurrencySalesTax2Amount
        {
            get
            {
                return this._ForeignCurrencySalesTax2Amount;
            }
            set
            {
                if ((this._ForeignCurrencySalesTax2Amount != value))
                {
                    this.SendPropertyChanging();
                    this._ForeignCurrencySalesTax2Amount = value;
                    this.SendPropertyChanged("ForeignCurrencySalesTax2Amount");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ForeignCurrencySalesTax3Amount", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<decimal> ForeignCurrencySalesTax3Amount
        {
            get
            {
                return this._ForeignCurrencySalesTax3Amount;
            }
            set
            {
                if ((this._ForeignCurrencySalesTax3Amount != value))
                {
                    this.SendPropertyChanging();
                    this._ForeignCurrencySalesTax3Amount = value;
                    this.SendPropertyChanged("ForeignCurrencySalesTax3Amount");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ForeignCurrencySalesTax4Amount", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<decimal> ForeignCurrencySalesTax4Amount
        {
            get
            {
                return this._ForeignCurrencySalesTax4Amount;
            }
            set
            {
                if ((this._ForeignCurrencySalesTax4Amount != value))
                {
                    this.SendPropertyChanging();
                    this._ForeignCurrencySalesTax4Amount = value;
                    this.SendPropertyChanged("ForeignCurrencySalesTax4Amount");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ForeignCurrencyExtendedAmount", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<decimal> ForeignCurrencyExtendedAmount
        {
            get
            {
                return this._ForeignCurrencyExtendedAmount;
            }
            set
            {
                if ((this._ForeignCurrencyExtendedAmount != value))
                {
                    this.SendPropertyChanging();
                    this._ForeignCurrencyExtendedAmount = value;
                    this.SendPropertyChanged("ForeignCurrencyExtendedAmount");
                }
            }
        }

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
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ClosedDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<System.DateTime> ClosedDate
        {
            get
            {
                return this._ClosedDate;
            }
            set
            {
                if ((this._ClosedDate != value))
                {
                    this.SendPropertyChanging();
                    this._ClosedDate = value;
                    this.SendPropertyChanged("ClosedDate");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RequiredDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<System.DateTime> RequiredDate
        {
            get
            {
                return this._RequiredDate;
            }
            set
            {
                if ((this._RequiredDate != value))
                {
                    this.SendPropertyChanging();
                    this._RequiredDate = value;
                    this.SendPropertyChanged("RequiredDate");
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
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NotifyComment", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
        public string NotifyComment
        {
            get
            {
                return this._NotifyComment;
            }
            set
            {
                if ((this._NotifyComment != value))
                {
                    this.SendPropertyChanging();
                    this._NotifyComment = value;
                    this.SendPropertyChanged("NotifyComment");
                }
            }
        }
        
        /// <summary>
        /// Rowversion used as the concurrency token. IsVersion makes LINQ to SQL compare it when it
        /// updates or deletes the row, and AutoSync.Always refreshes it after each insert and
        /// update. A mismatch makes SubmitChanges report a change conflict.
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
        /// One-to-many link from this line's key to each requirement's PurchaseOrderLineFK. The
        /// getter returns the set built in the constructor.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="PurchaseOrderLine_PurchaseOrderLineRequirement", Storage="_PurchaseOrderLineRequirements", ThisKey="PurchaseOrderLinePK", OtherKey="PurchaseOrderLineFK")]
        public EntitySet<PurchaseOrderLineRequirement> PurchaseOrderLineRequirements
        {
            get
            {
                return this._PurchaseOrderLineRequirements;
            }
            set
            {
                // Assign replaces the set's contents with those of value, not the set object
                // itself. The attach and detach callbacks therefore still run for each entity
                // moved in or out.
                this._PurchaseOrderLineRequirements.Assign(value);
            }
        }
        
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="PurchaseOrderLine_PurchaseOrderReceivingLine", Storage="_PurchaseOrderReceivingLines", ThisKey="PurchaseOrderLinePK", OtherKey="PurchaseOrderLineFK")]
        public EntitySet<PurchaseOrderReceivingLine> PurchaseOrderReceivingLines
        {
            get
            {
                return this._PurchaseOrderReceivingLines;
            }
            set
            {
                this._PurchaseOrderReceivingLines.Assign(value);
            }
        }

        /// <summary>
        /// Setting a parent removes this line from the old parent's PurchaseOrderLines, adds it to
        /// the new parent's collection and copies the new parent's key into the raw key field.
        /// Assigning null clears the key. Item, PurchaseOrder, PurchaseOrderLineStatus and
        /// UnitOfMeasureSet repeat these steps.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="GeneralLedgerAccount_PurchaseOrderLine", Storage="_GeneralLedgerAccount", ThisKey="GeneralLedgerAccountFK", OtherKey="GeneralLedgerAccountPK", IsForeignKey=true)]
        public GeneralLedgerAccount GeneralLedgerAccount
        {
            get
            {
                return this._GeneralLedgerAccount.Entity;
            }
            set
            {
                GeneralLedgerAccount previousValue = this._GeneralLedgerAccount.Entity;
                // The second test lets the first assignment run even when the value equals the
                // current null entity. That marks the reference as assigned and syncs the raw key.
                if (((previousValue != value) 
                            || (this._GeneralLedgerAccount.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        // Clearing the reference before Remove means that any call back into this
                        // setter with null during the removal finds nothing to change and skips
                        // its body.
                        this._GeneralLedgerAccount.Entity = null;
                        previousValue.PurchaseOrderLines.Remove(this);
                    }
                    // The new entity is stored before it is added to the parent's collection, so a
                    // call back into this setter with the same parent sees no change.
                    this._GeneralLedgerAccount.Entity = value;
                    if ((value != null))
                    {
                        value.PurchaseOrderLines.Add(this);
                        this._GeneralLedgerAccountFK = value.GeneralLedgerAccountPK;
                    }
                    else
                    {
                        this._GeneralLedgerAccountFK = default(Nullable<int>);
                    }
                    this.SendPropertyChanged("GeneralLedgerAccount");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="Item_PurchaseOrderLine", Storage="_Item", ThisKey="ItemFK", OtherKey="ItemPK", IsForeignKey=true)]
        public Item Item
        {
            get
            {
                return this._Item.Entity;
            }
            set
            {
                Item previousValue = this._Item.Entity;
                if (((previousValue != value) 
                            || (this._Item.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._Item.Entity = null;
                        previousValue.PurchaseOrderLines.Remove(this);
                    }
                    this._Item.Entity = value;
                    if ((value != null))
                    {
                        value.PurchaseOrderLines.Add(this);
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
        /// In memory this setter behaves like the others. DeleteRule records a cascading delete
        /// from the purchase order to its lines at the database level.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="PurchaseOrder_PurchaseOrderLine", Storage="_PurchaseOrder", ThisKey="PurchaseOrderFK", OtherKey="PurchaseOrderPK", IsForeignKey=true, DeleteRule="CASCADE")]
        public PurchaseOrder PurchaseOrder
        {
            get
            {
                return this._PurchaseOrder.Entity;
            }
            set
            {
                PurchaseOrder previousValue = this._PurchaseOrder.Entity;
                if (((previousValue != value) 
                            || (this._PurchaseOrder.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._PurchaseOrder.Entity = null;
                        previousValue.PurchaseOrderLines.Remove(this);
                    }
                    this._PurchaseOrder.Entity = value;
                    if ((value != null))
                    {
                        value.PurchaseOrderLines.Add(this);
                        this._PurchaseOrderFK = value.PurchaseOrderPK;
                    }
                    else
                    {
                        this._PurchaseOrderFK = default(Nullable<int>);
                    }
                    this.SendPropertyChanged("PurchaseOrder");
                }
            }
        }
        
        /// <summary>
        /// Same steps as the other parent setters. The status key is copied from the assigned
        /// status's PurchaseOrderLineStatusPK.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="PurchaseOrderLineStatus_PurchaseOrderLine", Storage="_PurchaseOrderLineStatus", ThisKey="PurchaseOrderLineStatusFK", OtherKey="PurchaseOrderLineStatusPK", IsForeignKey=true)]
        public PurchaseOrderLineStatus PurchaseOrderLineStatus
        {
            get
            {
                return this._PurchaseOrderLineStatus.Entity;
            }
            set
            {
                PurchaseOrderLineStatus previousValue = this._PurchaseOrderLineStatus.Entity;
                if (((previousValue != value) 
                            || (this._PurchaseOrderLineStatus.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._PurchaseOrderLineStatus.Entity = null;
                        previousValue.PurchaseOrderLines.Remove(this);
                    }
                    this._PurchaseOrderLineStatus.Entity = value;
                    if ((value != null))
                    {
                        value.PurchaseOrderLines.Add(this);
                        this._PurchaseOrderLineStatusFK = value.PurchaseOrderLineStatusPK;
                    }
                    else
                    {
                        this._PurchaseOrderLineStatusFK = default(Nullable<int>);
                    }
                    this.SendPropertyChanged("PurchaseOrderLineStatus");
                }
            }
        }
        
        /// <summary>
        /// Same steps as the other parent setters. Assigning null clears UnitOfMeasureSetFK.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="UnitOfMeasureSet_PurchaseOrderLine", Storage="_UnitOfMeasureSet", ThisKey="UnitOfMeasureSetFK", OtherKey="UnitOfMeasureSetPK", IsForeignKey=true)]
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
                        previousValue.PurchaseOrderLines.Remove(this);
                    }
                    this._UnitOfMeasureSet.Entity = value;
                    if ((value != null))
                    {
                        value.PurchaseOrderLines.Add(this);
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
        /// Raises PropertyChanging with the shared empty-name args and does nothing when no handler
        /// is attached. It is virtual, so a derived type can override it.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }
        
        /// <summary>
        /// Allocates a new args object on each call, carrying the property name so listeners can
        /// refresh just that member.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        
        /// <summary>
        /// The EntitySet calls this when a requirement is added. Raising PropertyChanging first
        /// lets the tracker see this line as changing, and then the child's reference is pointed
        /// here.
        /// </summary>
        private void attach_PurchaseOrderLineRequirements(PurchaseOrderLineRequirement entity)
        {
            this.SendPropertyChanging();
            entity.PurchaseOrderLine = this;
        }
        
        /// <summary>
        /// Called when a requirement leaves the set. The child's reference is set to null; the
        /// child itself is not deleted here.
        /// </summary>
        private void detach_PurchaseOrderLineRequirements(PurchaseOrderLineRequirement entity)
        {
            this.SendPropertyChanging();
            entity.PurchaseOrderLine = null;
        }
        
        /// <summary>
        /// Receiving-line counterpart of the requirement callbacks, with the same order of steps.
        /// </summary>
        private void attach_PurchaseOrderReceivingLines(PurchaseOrderReceivingLine entity)
        {
            this.SendPropertyChanging();
            entity.PurchaseOrderLine = this;
        }
        
        private void detach_PurchaseOrderReceivingLines(PurchaseOrderReceivingLine entity)
        {
            this.SendPropertyChanging();
            entity.PurchaseOrderLine = null;
        }

        #region Foundation

        /// <summary>
        /// Exposes the identity key through the base-class Id. Setting Id goes through the key
        /// setter and its change notifications, and zero means the line has not been inserted.
        /// </summary>
        public override int Id 
        {
            get
            {
                return PurchaseOrderLinePK;
            }
            set
            {
                PurchaseOrderLinePK = value;
            }
        }

        /// <summary>
        /// Unmapped flag with change notification, so bindings see changes even though the value is
        /// never persisted.
        /// </summary>
        public bool Picked
        {
           get
           {
               return _Picked;
           }
           set
           {
               if (_Picked != value)
               {
                   SendPropertyChanging();
                   _Picked = value;
                   SendPropertyChanged("Picked");
               }
           }
        }

        /// <summary>
        /// Unmapped decimal starting at zero. The setter does no range check, so zero or negative
        /// values are accepted.
        /// </summary>
        public decimal QuantityPerBox
        {
            get
            {
                return _QuantityPerBox;
            }
            set
            {
                if (_QuantityPerBox != value)
                {
                    SendPropertyChanging();
                    _QuantityPerBox = value;
                    SendPropertyChanged("QuantityPerBox");
                }
            }
        }
        
        /// <summary>
        /// Unmapped int starting at one. The setter does no range check.
        /// </summary>
        public int NumberOfBox 
        {
            get
            {
                return _NumberOfBox;
            }
            set
            {
                if (_NumberOfBox != value)
                {
                    SendPropertyChanging();
                    _NumberOfBox = value;
                    SendPropertyChanged("NumberOfBox");
                }
            }
        }

        /// <summary>
        /// Unmapped int starting at one, with the same notification pattern and no range check.
        /// </summary>
        public int BoxNumber
        {
            get
            {
                return _BoxNumber;
            }
            set
            {
                if (_BoxNumber != value)
                {
                    SendPropertyChanging();
                    _BoxNumber = value;
                    SendPropertyChanged("BoxNumber");
                }
            }
        }
        
        #endregion
        
        #region List

        /// <summary>
        /// Working list for editing requirements, separate from the PurchaseOrderLineRequirements
        /// EntitySet. Add and replace change only this list, apart from the EntitySet removals done
        /// for unsaved entries.
        /// </summary>
        public ObservableCollection<PurchaseOrderLineRequirement> PurchaseOrderLineRequirementList
        {
            get 
            {
                return _purchaseOrderLineRequirementList;
            }
            // Assigning a list starts a fresh, empty deleted list and drops earlier deletion
            // records. Assigning null also nulls the deleted list, after which the add, replace
            // and delete methods throw NullReferenceException.
            set
            {
                _purchaseOrderLineRequirementList = value;

                if (_purchaseOrderLineRequirementList == null)
                {
                    _deletedPurchaseOrderLineRequirementList = null;
                }
                else
                {
                    _deletedPurchaseOrderLineRequirementList = new ObservableCollection<PurchaseOrderLineRequirement>();
                }
            }
        }

        /// <summary>
        /// Has no setter. Only the delete method and the working-list setter change what it holds.
        /// </summary>
        public ObservableCollection<PurchaseOrderLineRequirement> DeletedPurchaseOrderLineRequirementList 
        {
            get 
            {
                return _deletedPurchaseOrderLineRequirementList;
            }
        }

        /// <summary>
        /// Adds only to the working list. The EntitySet and the requirement's reference to this
        /// line are left untouched.
        /// </summary>
        public void AddPurchaseOrderLineRequirementList(PurchaseOrderLineRequirement purchaseOrderLineRequirement)
        {
            PurchaseOrderLineRequirementList.Add(purchaseOrderLineRequirement);
        }

        /// <summary>
        /// Puts a new requirement at the old one's position, so list order, and anything bound to
        /// it, is kept.
        /// </summary>
        public void ReplacePurchaseOrderLineRequirement(PurchaseOrderLineRequirement oldPurchaseOrderLineRequirement, PurchaseOrderLineRequirement newPurchaseOrderLineRequirement)
        {
            // IndexOf returns -1 when the old requirement is not in the list, and RemoveAt(-1)
            // then throws ArgumentOutOfRangeException, so the old item must be present.
            int index = PurchaseOrderLineRequirementList.IndexOf(oldPurchaseOrderLineRequirement);
            PurchaseOrderLineRequirementList.RemoveAt(index);
            // An unsaved requirement (Id zero) is also removed from the EntitySet, which runs the
            // detach callback and clears its reference. A saved one stays in the EntitySet and is
            // not added to the deleted list here.
            if (oldPurchaseOrderLineRequirement.Id == 0)
            {
                if (PurchaseOrderLineRequirements != null)
                {
                    PurchaseOrderLineRequirements.Remove(oldPurchaseOrderLineRequirement);
                }
            }
            // Inserting at the saved index places the new requirement where the old one was. It is
            // not added to the EntitySet here.
            PurchaseOrderLineRequirementList.Insert(index, newPurchaseOrderLineRequirement);
        }

        /// <summary>
        /// Moves a requirement from the working list to the deleted list. The deleted list is
        /// filled first, and Remove just returns false for an absent item, so even a requirement
        /// never in the working list gets recorded as deleted.
        /// </summary>
        public void DeletePurchaseOrderLineRequirementList(PurchaseOrderLineRequirement purchaseOrderLineRequirement)
        {
            DeletedPurchaseOrderLineRequirementList.Add(purchaseOrderLineRequirement);
            PurchaseOrderLineRequirementList.Remove(purchaseOrderLineRequirement);

            // An unsaved requirement is also dropped from the EntitySet, which clears its
            // reference through the detach callback. A saved one stays in the EntitySet, so the
            // deleted list is its only record of removal here.
            if (purchaseOrderLineRequirement.Id == 0)
            {
                if (PurchaseOrderLineRequirements != null)
                {
                    PurchaseOrderLineRequirements.Remove(purchaseOrderLineRequirement);
                }
            }
        }
        
        #endregion
        
        /// <summary>
        /// Recomputes this line's money fields from its own values and from the order's conversion
        /// value, tax rates and billing address tax types. Under line-item rounding, decimalDigits
        /// must lie between 0 and 28, or Math.Round throws. Each result goes through its property
        /// setter, so only changed values raise notifications and mark the entity modified. Very
        /// large inputs can overflow decimal and throw OverflowException.
        /// </summary>
        public void Calculate(PurchaseOrder purchaseOrder, SalesTaxRoundingType salesTaxRoundingType, int decimalDigits)
        {
            // With no purchase order there is no conversion value or tax rate, so the else branch
            // nulls every computed total instead. Price, Minimum and their foreign-currency values
            // keep their values.
            if (purchaseOrder != null)
            {
                // Per-step rounding is on only when a rounding type is given and its Code equals
                // "002". Any other code, or a null type, keeps full decimal precision in every tax
                // amount and total.
                bool isSalesTaxRoundingTypeLineItem = (salesTaxRoundingType != null && salesTaxRoundingType.Code == "002");

                // Tax amounts start at zero, so a non-taxable line, or a tax whose address type is
                // missing, is saved as zero rather than null.
                decimal salesTax1Amount = 0;
                decimal salesTax2Amount = 0;
                decimal salesTax3Amount = 0;
                decimal salesTax4Amount = 0;

                decimal foreignCurrencySalesTax1Amount = 0;
                decimal foreignCurrencySalesTax2Amount = 0;
                decimal foreignCurrencySalesTax3Amount = 0;
                decimal foreignCurrencySalesTax4Amount = 0;

                // A null Quantity counts as zero, which makes the base zero so that the minimum
                // decides the pre-tax total.
                decimal quantity = 0;

                if (this.Quantity != null)
                {
                    quantity = this.Quantity.Value;
                }

                decimal actualQuantity = quantity;

                // Lot pricing charges price times vendor unit once. For example, Quantity 50,
                // Price 2 and VendorUnit 1 give a base of 2 instead of 100.
                if (this.LotPrice != null && this.LotPrice == true)
                {
                    actualQuantity = 1;
                }

                decimal vendorUnit = 0;

                if (this.VendorUnit != null)
                {
                    vendorUnit = this.VendorUnit.Value;
                }

                // The conversion value defaults to 1, so an order without a rate treats both
                // currencies as equal.
                decimal conversionValue = 1;

                if (purchaseOrder.ConversionValue != null)
                {
                    conversionValue = purchaseOrder.ConversionValue.Value;
                }

                decimal price = 0;
                decimal minimum = 0;

                decimal foreignCurrencyPrice = 0;
                decimal foreignCurrencyMinimum = 0;

                // ShowByHomeCurrency picks the input side. When true, home values are the inputs
                // and foreign ones are derived by multiplying by the conversion value. Otherwise
                // foreign values are the inputs and home ones are derived by dividing. Null counts
                // as false.
                if (purchaseOrder.ShowByHomeCurrency != null && purchaseOrder.ShowByHomeCurrency == true)
                {
                    if (this.Price != null)
                    {
                        price = this.Price.Value;
                    }

                    if (this.Minimum != null)
                    {
                        minimum = this.Minimum.Value;
                    }

                    // Example: Price 2.50 with conversion 1.2 gives ForeignCurrencyPrice 3.00, and
                    // Minimum 30 gives ForeignCurrencyMinimum 36.
                    foreignCurrencyPrice = price * conversionValue;
                    foreignCurrencyMinimum = minimum * conversionValue;

                    // Writing back replaces any foreign values set earlier, so in this mode the
                    // foreign side follows the home side.
                    this.ForeignCurrencyPrice = foreignCurrencyPrice;
                    this.ForeignCurrencyMinimum = foreignCurrencyMinimum;
                }
                else
                {
                    // Null foreign values count as zero.
                    if (this.ForeignCurrencyPrice != null)
                    {
                        foreignCurrencyPrice = this.ForeignCurrencyPrice.Value;
                    }

                    if (this.ForeignCurrencyMinimum != null)
                    {
                        foreignCurrencyMinimum = this.ForeignCurrencyMinimum.Value;
                    }

                    // Division is skipped when the conversion value is zero. Price and minimum
                    // then stay zero and overwrite Price and Minimum. Example:
                    // ForeignCurrencyPrice 3.00 with conversion 1.2 gives Price 2.50.
                    if (conversionValue != 0)
                    {
                        price = foreignCurrencyPrice / conversionValue;
                        minimum = foreignCurrencyMinimum / conversionValue;
                    }


                    // Price and Minimum are replaced even when they held non-null values, so in
                    // this mode the home side follows the foreign side.
                    this.Price = price;
                    this.Minimum = minimum;
                }

                // Pre-tax base is quantity times price times vendor unit. Example: quantity 10,
                // price 2.50 and vendor unit 1 give 25.00, which a Minimum of 30 then raises to
                // 30.
                decimal extendedAmount = actualQuantity * price * vendorUnit;

                // The minimum replaces the base whenever the base is lower or equal. So with a
                // zero minimum, a negative base becomes zero.
                if (extendedAmount <= minimum)
                    extendedAmount = minimum;

                // The foreign base is computed from the foreign price and floored by the foreign
                // minimum; it is not converted from the home base. With the example above it is 10
                // times 3.00 times 1 = 30.00, raised to the foreign minimum of 36.
                decimal foreignCurrencyExtendedAmount = actualQuantity * foreignCurrencyPrice * vendorUnit;

                if (foreignCurrencyExtendedAmount <= foreignCurrencyMinimum)
                    foreignCurrencyExtendedAmount = foreignCurrencyMinimum;

                // Taxes are added only when Taxable is true. With null or false, all eight tax
                // amounts stay zero and both extended amounts are untaxed.
                if (this.Taxable != null && this.Taxable == true)
                {
                    // A missing order rate counts as zero, so that tax adds nothing but still
                    // takes its place in the sequence below.
                    decimal salesTax1Rate = 0;

                    if (purchaseOrder.SalesTax1Rate != null)
                    {
                        salesTax1Rate = purchaseOrder.SalesTax1Rate.Value;
                    }

                    decimal salesTax2Rate = 0;

                    if (purchaseOrder.SalesTax2Rate != null)
                    {
                        salesTax2Rate = purchaseOrder.SalesTax2Rate.Value;
                    }

                    decimal salesTax3Rate = 0;

                    if (purchaseOrder.SalesTax3Rate != null)
                    {
                        salesTax3Rate = purchaseOrder.SalesTax3Rate.Value;
                    }

                    decimal salesTax4Rate = 0;

                    if (purchaseOrder.SalesTax4Rate != null)
                    {
                        salesTax4Rate = purchaseOrder.SalesTax4Rate.Value;
                    }

                    // amount gathers the taxes added so far, and compounded taxes are based on it,
                    // so the order tax 1, 2, 3, 4 affects the results.
                    decimal amount = 0;

                    // Tax 1 is always simple: base times rate over 100. Example: a base of 30 at 5
                    // percent gives 1.50.
                    salesTax1Amount = extendedAmount * (salesTax1Rate / 100M);

                    if (isSalesTaxRoundingTypeLineItem == true)
                    {
                        salesTax1Amount = Math.Round(salesTax1Amount, decimalDigits);
                    }

                    amount += salesTax1Amount;

                    // Taxes 2 to 4 are computed only when the order has a billing address with the
                    // matching tax type: type 1 governs tax 2, type 2 governs tax 3 and type 3
                    // governs tax 4. Without the address or the type, that tax stays zero even if
                    // its rate is set.
                    Address address = purchaseOrder.BillingAddress;

                    if (address != null)
                    {
                        SalesTaxType salesTaxType1 = address.SalesTaxType1;

                        if (salesTaxType1 != null)
                        {
                            // Code "001" taxes the base alone; any other code taxes the base plus
                            // the taxes so far. Example: base 30, tax 1 of 1.50 and a rate of 8
                            // percent: with "001" the tax is 2.40, otherwise (30 + 1.50) times
                            // 0.08 = 2.52.
                            if (salesTaxType1.Code == "001")
                            {
                                salesTax2Amount += extendedAmount * (salesTax2Rate / 100M);
                            }
                            else
                            {
                                salesTax2Amount += (extendedAmount + amount) * (salesTax2Rate / 100M);
                            }

                            // Under line-item rounding, each tax is rounded before it joins
                            // amount, so later compounded taxes are based on rounded figures.
                            // Math.Round uses banker's rounding here, so 2.525 to two digits gives
                            // 2.52.
                            if (isSalesTaxRoundingTypeLineItem == true)
                            {
                                salesTax2Amount = Math.Round(salesTax2Amount, decimalDigits);
                            }

                            // Tax 2 joins amount before tax 3 is computed, so a compounded tax 3
                            // includes it in its base.
                            amount += salesTax2Amount;
                        }

                        SalesTaxType salesTaxType2 = address.SalesTaxType2;

                        if (salesTaxType2 != null)
                        {
                            if (salesTaxType2.Code == "001")
                            {
                                salesTax3Amount += extendedAmount * (salesTax3Rate / 100M);
                            }
                            else
                            {
                                salesTax3Amount += (extendedAmount + amount) * (salesTax3Rate / 100M);
                            }

                            if (isSalesTaxRoundingTypeLineItem == true)
                            {
                                salesTax3Amount = Math.Round(salesTax3Amount, decimalDigits);
                            }

                            amount += salesTax3Amount;
                        }

                        SalesTaxType salesTaxType3 = address.SalesTaxType3;

                        if (salesTaxType3 != null)
                        {
                            if (salesTaxType3.Code == "001")
                            {
                                salesTax4Amount += extendedAmount * (salesTax4Rate / 100M);
                            }
                            else
                            {
                                salesTax4Amount += (extendedAmount + amount) * (salesTax4Rate / 100M);
                            }

                            if (isSalesTaxRoundingTypeLineItem == true)
                            {
                                salesTax4Amount = Math.Round(salesTax4Amount, decimalDigits);
                            }

                            amount += salesTax4Amount;
                        }
                    }

                    if (isSalesTaxRoundingTypeLineItem == true)
                    {
                        amount = Math.Round(amount, decimalDigits);
                    }

                    // The extended amount now includes the taxes. With the compounded example it
                    // is 30 + 1.50 + 2.52 = 34.02.
                    extendedAmount += amount;

                    // The foreign pass repeats the same rate, address-type and rounding rules on
                    // the foreign base. Foreign taxes are therefore computed independently, not
                    // converted, and under rounding they can differ by a rounding step from home
                    // tax times the conversion value.
                    decimal foreignCurrencyAmount = 0;

                    foreignCurrencySalesTax1Amount = foreignCurrencyExtendedAmount * (salesTax1Rate / 100M);

                    if (isSalesTaxRoundingTypeLineItem == true)
                    {
                        foreignCurrencySalesTax1Amount = Math.Round(foreignCurrencySalesTax1Amount, decimalDigits);
                    }

                    foreignCurrencyAmount += foreignCurrencySalesTax1Amount;

                    if (address != null)
                    {
                        SalesTaxType salesTaxType1 = address.SalesTaxType1;

                        if (salesTaxType1 != null)
                        {
                            if (salesTaxType1.Code == "001")
                            {
                                foreignCurrencySalesTax2Amount += foreignCurrencyExtendedAmount * (salesTax2Rate / 100M);
                            }
                            else
                            {
                                // Example: a foreign base of 36 with tax 1 of 1.80 at 8 percent
                                // compounded gives 37.80 times 0.08 = 3.024, which rounds to 3.02
                                // with two digits.
                                foreignCurrencySalesTax2Amount += (foreignCurrencyExtendedAmount + foreignCurrencyAmount) * (salesTax2Rate / 100M);
                            }

                            if (isSalesTaxRoundingTypeLineItem == true)
                            {
                                foreignCurrencySalesTax2Amount = Math.Round(foreignCurrencySalesTax2Amount, decimalDigits);
                            }

                            foreignCurrencyAmount += foreignCurrencySalesTax2Amount;
                        }

                        SalesTaxType salesTaxType2 = address.SalesTaxType2;

                        if (salesTaxType2 != null)
                        {
                            if (salesTaxType2.Code == "001")
                            {
                                foreignCurrencySalesTax3Amount += foreignCurrencyExtendedAmount * (salesTax3Rate / 100M);
                            }
                            else
                            {
                                foreignCurrencySalesTax3Amount += (foreignCurrencyExtendedAmount + foreignCurrencyAmount) * (salesTax3Rate / 100M);
                            }

                            if (isSalesTaxRoundingTypeLineItem == true)
                            {
                                foreignCurrencySalesTax3Amount = Math.Round(foreignCurrencySalesTax3Amount, decimalDigits);
                            }

                            foreignCurrencyAmount += foreignCurrencySalesTax3Amount;
                        }

                        SalesTaxType salesTaxType3 = address.SalesTaxType3;

                        if (salesTaxType3 != null)
                        {
                            if (salesTaxType3.Code == "001")
                            {
                                foreignCurrencySalesTax4Amount += foreignCurrencyExtendedAmount * (salesTax4Rate / 100M);
                            }
                            else
                            {
                                foreignCurrencySalesTax4Amount += (foreignCurrencyExtendedAmount + foreignCurrencyAmount) * (salesTax4Rate / 100M);
                            }

                            if (isSalesTaxRoundingTypeLineItem == true)
                            {
                                foreignCurrencySalesTax4Amount = Math.Round(foreignCurrencySalesTax4Amount, decimalDigits);
                            }

                            foreignCurrencyAmount += foreignCurrencySalesTax4Amount;
                        }
                    }

                    if (isSalesTaxRoundingTypeLineItem == true)
                    {
                        foreignCurrencyAmount = Math.Round(foreignCurrencyAmount, decimalDigits);
                    }

                    // The foreign extended amount now includes the foreign taxes.
                    foreignCurrencyExtendedAmount += foreignCurrencyAmount;

                }

                // Null miscellaneous amounts count as zero. The three are added after taxes, so
                // they never affect tax amounts.
                decimal miscellaneousAmount1 = 0;

                if (this.MiscellaneousAmount1 != null)
                {
                    miscellaneousAmount1 = this.MiscellaneousAmount1.Value;
                }

                decimal miscellaneousAmount2 = 0;

                if (this.MiscellaneousAmount2 != null)
                {
                    miscellaneousAmount2 = this.MiscellaneousAmount2.Value;
                }

                decimal miscellaneousAmount3 = 0;

                if (this.MiscellaneousAmount3 != null)
                {
                    miscellaneousAmount3 = this.MiscellaneousAmount3.Value;
                }

                // Example: 5 + 0 + 2.50 gives 7.50, which takes the example extended amount from
                // 34.02 to 41.52.
                decimal totalMiscellaneousAmount = miscellaneousAmount1 + miscellaneousAmount2 + miscellaneousAmount3;

                extendedAmount += totalMiscellaneousAmount;

                decimal foreignCurrencyMiscellaneousAmount1 = 0;

                if (this.ForeignCurrencyMiscellaneousAmount1 != null)
                {
                    foreignCurrencyMiscellaneousAmount1 = this.ForeignCurrencyMiscellaneousAmount1.Value;
                }

                decimal foreignCurrencyMiscellaneousAmount2 = 0;

                if (this.ForeignCurrencyMiscellaneousAmount2 != null)
                {
                    foreignCurrencyMiscellaneousAmount2 = this.ForeignCurrencyMiscellaneousAmount2.Value;
                }

                decimal foreignCurrencyMiscellaneousAmount3 = 0;

                if (this.ForeignCurrencyMiscellaneousAmount3 != null)
                {
                    foreignCurrencyMiscellaneousAmount3 = this.ForeignCurrencyMiscellaneousAmount3.Value;
                }

                // The foreign total uses the three foreign miscellaneous fields as entered, with
                // no conversion from the home ones.
                decimal foreignCurrencyTotalMiscellaneousAmount = foreignCurrencyMiscellaneousAmount1 + foreignCurrencyMiscellaneousAmount2 + foreignCurrencyMiscellaneousAmount3;

                foreignCurrencyExtendedAmount += foreignCurrencyTotalMiscellaneousAmount;

                // Results are written only after both passes finish. Each setter raises
                // notifications only when its value differs from the stored one.
                this.TotalMiscellaneousAmount = totalMiscellaneousAmount;

                this.SalesTax1Amount = salesTax1Amount;
                this.SalesTax2Amount = salesTax2Amount;
                this.SalesTax3Amount = salesTax3Amount;
                this.SalesTax4Amount = salesTax4Amount;
                this.ExtendedAmount = extendedAmount;

                this.ForeignCurrencyTotalMiscellaneousAmount = foreignCurrencyTotalMiscellaneousAmount;

                this.ForeignCurrencySalesTax1Amount = foreignCurrencySalesTax1Amount;
                this.ForeignCurrencySalesTax2Amount = foreignCurrencySalesTax2Amount;
                this.ForeignCurrencySalesTax3Amount = foreignCurrencySalesTax3Amount;
                this.ForeignCurrencySalesTax4Amount = foreignCurrencySalesTax4Amount;
                this.ForeignCurrencyExtendedAmount = foreignCurrencyExtendedAmount;
            }
            else
            {
                // Nulling through the setters raises change notifications for every total that was
                // not already null.
                TotalMiscellaneousAmount = null;

                SalesTax1Amount = null;
                SalesTax2Amount = null;
                SalesTax3Amount = null;
                SalesTax4Amount = null;
                ExtendedAmount = null;

                ForeignCurrencyTotalMiscellaneousAmount = null;

                ForeignCurrencySalesTax1Amount = null;
                ForeignCurrencySalesTax2Amount = null;
                ForeignCurrencySalesTax3Amount = null;
                ForeignCurrencySalesTax4Amount = null;
                ForeignCurrencyExtendedAmount = null;
            }

        }

    }
}
#pragma warning restore 1591
