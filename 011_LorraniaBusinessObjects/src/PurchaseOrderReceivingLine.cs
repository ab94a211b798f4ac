/*
 * Maps one table row to an object through LINQ to SQL attributes, and every column setter raises
 * PropertyChanging before and PropertyChanged after a write, so the data context's change tracker
 * and any bound view see each edit. Parent navigation properties keep the foreign key field and
 * both sides of each relationship in step. Two EntitySets set their children's back reference
 * through attach and detach callbacks. Calculate takes the receiving header as an argument and
 * writes back derived prices, four tax amounts and extended totals in both currencies. An
 * observable requirement list, with a deleted list beside it, lets editing code stage requirement
 * changes apart from the EntitySet.
 */
namespace Lorrania.BusinessObjects
{
  #region "Using"

  using System;
  using System.Collections.Generic;
  using System.Collections.ObjectModel;
  using System.ComponentModel;
  using System.Data.Linq;
  using System.Data.Linq.Mapping;
  using CysaVio;

  #endregion

  /// <summary>
  /// The Table attribute binds the class to that table, and under this attribute mapping only
  /// members carrying a Column attribute are read and written by the data context. The box and
  /// picking properties further down therefore live in memory only.
  /// </summary>
  [Table( Name = "dbo.PurchaseOrderReceivingLine" )]
  public class PurchaseOrderReceivingLine : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
  {
    #region "Constructors"

    /// <summary>
    /// Creates the two child collections with attach and detach callbacks, so adding a row to
    /// either set points the child back at this line and removing it clears that link. Every
    /// EntityRef starts in its default state, neither loaded nor assigned. That state is what lets
    /// the foreign key setters accept a raw key until a navigation property is set or loaded.
    /// </summary>
    public PurchaseOrderReceivingLine()
    {
      _PurchaseOrderReceivingLineRequirements = new EntitySet<PurchaseOrderReceivingLineRequirement>( new Action<PurchaseOrderReceivingLineRequirement>( this.attach_PurchaseOrderReceivingLineRequirements ), new Action<PurchaseOrderReceivingLineRequirement>( this.detach_PurchaseOrderReceivingLineRequirements ) );
      _QualityControls = new EntitySet<QualityControl>( new Action<QualityControl>( this.attach_QualityControls ), new Action<QualityControl>( this.detach_QualityControls ) );
      _GeneralLedgerAccount = default( EntityRef<GeneralLedgerAccount> );
      _Item = default( EntityRef<Item> );
      _ItemInventoryLocation = default( EntityRef<ItemInventoryLocation> );
      _PurchaseOrderLine = default( EntityRef<PurchaseOrderLine> );
      _PurchaseOrderReceiving = default( EntityRef<PurchaseOrderReceiving> );
      _PurchaseOrderReceivingLineStatus = default( EntityRef<PurchaseOrderReceivingLineStatus> );
      _UnitOfMeasureSet = default( EntityRef<UnitOfMeasureSet> );
      _User = default( EntityRef<User> );
    }

    #endregion

    #region "Base Properties"

    /// <summary>
    /// Id is another name for the identity key, so code working through BusinessEntityBase sees 0
    /// for a line that has not been inserted yet and the database-generated value afterwards.
    /// </summary>
    public override int Id
    {
      get { return this.PurchaseOrderReceivingLinePK; }
      set { this.PurchaseOrderReceivingLinePK = value; }
    }

    /// <summary>
    /// Nullable types mirror columns that allow NULL, so a null here is written as NULL. Calculate
    /// treats a null amount, quantity or flag as zero or false.
    /// </summary>
    private bool _Picked;
    private decimal _QuantityPerBox;
    /// <summary>
    /// NumberOfBox and BoxNumber start at 1 rather than 0. They have no Column mapping, so a line
    /// materialized from the database also starts with 1 in both.
    /// </summary>
    private int _NumberOfBox = 1;
    private int _BoxNumber = 1;
    private int _PurchaseOrderReceivingLinePK;
    private Nullable<int> _PurchaseOrderReceivingFK;
    private Nullable<int> _ItemFK;
    private Nullable<int> _UnitOfMeasureSetFK;
    private Nullable<int> _GeneralLedgerAccountFK;
    private Nullable<int> _InspectorFK;
    private Nullable<int> _ItemInventoryLocationFK;
    private Nullable<int> _PurchaseOrderLineFK;
    private Nullable<int> _PurchaseOrderReceivingLineStatusFK;
    private Nullable<int> _PurchaseOrderNumber;
    private Nullable<int> _LineReferenceNumber;
    private Nullable<bool> _CertificationsRequired;
    private Nullable<bool> _GotCertificate;
    private Nullable<bool> _Inspected;
    private Nullable<bool> _LotPrice;
    private Nullable<bool> _Posted;
    private Nullable<bool> _PurchaseToJob;
    private Nullable<bool> _Rejected;
    private Nullable<bool> _Taxable;
    private Nullable<DateTime> _DueDate;
    private Nullable<DateTime> _ReceiveDate;
    private Nullable<DateTime> _ConfirmDate;
    private Nullable<DateTime> _PostDate;
    private string _Revision;
    private string _Description;
    private string _LotNumber;
    private string _PartNumber;
    private string _SerialNumber;
    private string _VendorPartNumber;
    private Nullable<decimal> _RejectedQuantity;
    private Nullable<decimal> _StockWidth;
    private Nullable<decimal> _StockLength;
    private Nullable<decimal> _VendorUnit;
    private Nullable<decimal> _Quantity;
    private Nullable<decimal> _QuantityOrdered;
    private Nullable<decimal> _Price;
    private Nullable<decimal> _MiscellaneousAmount1;
    private Nullable<decimal> _MiscellaneousAmount2;
    private Nullable<decimal> _MiscellaneousAmount3;
    private Nullable<decimal> _TotalMiscellaneousAmount;
    private Nullable<decimal> _SalesTax1Amount;
    private Nullable<decimal> _SalesTax2Amount;
    private Nullable<decimal> _SalesTax3Amount;
    private Nullable<decimal> _SalesTax4Amount;
    private Nullable<decimal> _ExtendedAmount;
    private Nullable<decimal> _ForeignCurrencyPrice;
    private Nullable<decimal> _ForeignCurrencyMiscellaneousAmount1;
    private Nullable<decimal> _ForeignCurrencyMiscellaneousAmount2;
    private Nullable<decimal> _ForeignCurrencyMiscellaneousAmount3;
    private Nullable<decimal> _ForeignCurrencyTotalMiscellaneousAmount;
    private Nullable<decimal> _ForeignCurrencySalesTax1Amount;
    private Nullable<decimal> _ForeignCurrencySalesTax2Amount;
    private Nullable<decimal> _ForeignCurrencySalesTax3Amount;
    private Nullable<decimal> _ForeignCurrencySalesTax4Amount;
    private Nullable<decimal> _ForeignCurrencyExtendedAmount;
    private string _InspectComment;
    private string _RejectComment;
    private string _Comment;
    private System.Nullable<decimal> _LandedCost;
    private string _NotifyComment;
    private System.Nullable<bool> _PopupNotifyComment;
    private Binary _LastAccess;
    /// <summary>
    /// The working list of requirement rows is kept apart from the EntitySet so editing code can
    /// add, replace and remove entries. The second list gathers entries removed through
    /// DeletePurchaseOrderReceivingLineRequirementList. Both start empty on every new instance.
    /// </summary>
    private ObservableCollection<PurchaseOrderReceivingLineRequirement> _purchaseOrderReceivingLineRequirementList = new ObservableCollection<PurchaseOrderReceivingLineRequirement>();
    private ObservableCollection<PurchaseOrderReceivingLineRequirement> _deletedPurchaseOrderReceivingLineRequirementList = new ObservableCollection<PurchaseOrderReceivingLineRequirement>();

    /// <summary>
    /// The database fills this identity column. The value is 0 on a new line, and AutoSync.OnInsert
    /// copies the generated key back after SubmitChanges inserts the row. As on every column here,
    /// UpdateCheck.Never leaves conflict detection to the LastAccess version column.
    /// </summary>
    [Column( Storage = "_PurchaseOrderReceivingLinePK", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true, UpdateCheck = UpdateCheck.Never )]
    public int PurchaseOrderReceivingLinePK
    {
      get { return this._PurchaseOrderReceivingLinePK; }
      set
      {
        // Every column setter in this class follows the same order: compare, raise
        // PropertyChanging, write the field, then raise PropertyChanged with the property name.
        // Assigning an equal value raises nothing. The changing event must come before the write
        // because LINQ to SQL's change tracker captures the entity's original state when that
        // event fires.
        if( this._PurchaseOrderReceivingLinePK != value )
        {
          this.SendPropertyChanging();
          this._PurchaseOrderReceivingLinePK = value;
          this.SendPropertyChanged( "PurchaseOrderReceivingLinePK" );
        }
      }
    }

    [Column( Storage = "_PurchaseOrderReceivingFK", DbType = "Int", UpdateCheck = UpdateCheck.Never )]
    public Nullable<int> PurchaseOrderReceivingFK
    {
      get { return this._PurchaseOrderReceivingFK; }
      set
      {
        if( this._PurchaseOrderReceivingFK != value )
        {
          // Once the PurchaseOrderReceiving reference has been loaded or assigned, the key can
          // only change through the PurchaseOrderReceiving property. Setting a different key here
          // then throws ForeignKeyReferenceAlreadyHasValueException. Setting the same key does
          // nothing, because the equality check runs first.
          if( this._PurchaseOrderReceiving.HasLoadedOrAssignedValue )
            throw new ForeignKeyReferenceAlreadyHasValueException();

          this.SendPropertyChanging();
          this._PurchaseOrderReceivingFK = value;
          this.SendPropertyChanged( "PurchaseOrderReceivingFK" );
        }
      }
    }

    [Column( Storage = "_ItemFK", DbType = "Int", UpdateCheck = UpdateCheck.Never )]
    public Nullable<int> ItemFK
    {
      get { return this._ItemFK; }
      set
      {
        if( this._ItemFK != value )
        {
          if( this._Item.HasLoadedOrAssignedValue )
            throw new ForeignKeyReferenceAlreadyHasValueException();

          this.SendPropertyChanging();
          this._ItemFK = value;
          this.SendPropertyChanged( "ItemFK" );
        }
      }
    }

    [Column( Storage = "_UnitOfMeasureSetFK", DbType = "Int", UpdateCheck = UpdateCheck.Never )]
    public Nullable<int> UnitOfMeasureSetFK
    {
      get { return this._UnitOfMeasureSetFK; }
      set
      {
        if( this._UnitOfMeasureSetFK != value )
        {
          if( this._UnitOfMeasureSet.HasLoadedOrAssignedValue )
            throw new ForeignKeyReferenceAlreadyHasValueException();

          this.SendPropertyChanging();
          this._UnitOfMeasureSetFK = value;
          this.SendPropertyChanged( "UnitOfMeasureSetFK" );
        }
      }
    }

    [Column( Storage = "_GeneralLedgerAccountFK", DbType = "Int", UpdateCheck = UpdateCheck.Never )]
    public Nullable<int> GeneralLedgerAccountFK
    {
      get { return this._GeneralLedgerAccountFK; }
      set
      {
        if( this._GeneralLedgerAccountFK != value )
        {
          if( this._GeneralLedgerAccount.HasLoadedOrAssignedValue )
            throw new ForeignKeyReferenceAlreadyHasValueException();

          this.SendPropertyChanging();
          this._GeneralLedgerAccountFK = value;
          this.SendPropertyChanged( "GeneralLedgerAccountFK" );
        }
      }
    }

    [Column( Storage = "_InspectorFK", DbType = "Int", UpdateCheck = UpdateCheck.Never )]
    public Nullable<int> InspectorFK
    {
      get { return this._InspectorFK; }
      set
      {
        if( this._InspectorFK != value )
        {
          // InspectorFK is guarded by the User reference, not by a reference of its own name,
          // because the User association uses InspectorFK as its key.
          if( this._User.HasLoadedOrAssignedValue )
            throw new ForeignKeyReferenceAlreadyHasValueException();

          this.SendPropertyChanging();
          this._InspectorFK = value;
          this.SendPropertyChanged( "InspectorFK" );
        }
      }
    }

    [Column( Storage = "_ItemInventoryLocationFK", DbType = "Int", UpdateCheck = UpdateCheck.Never )]
    public Nullable<int> ItemInventoryLocationFK
    {
      get { return this._ItemInventoryLocationFK; }
      set
      {
        if( this._ItemInventoryLocationFK != value )
        {
          if( this._ItemInventoryLocation.HasLoadedOrAssignedValue )
            throw new ForeignKeyReferenceAlreadyHasValueException();

          this.SendPropertyChanging();
          this._ItemInventoryLocationFK = value;
          this.SendPropertyChanged( "ItemInventoryLocationFK" );
        }
      }
    }

    [Column( Storage = "_PurchaseOrderLineFK", DbType = "Int", UpdateCheck = UpdateCheck.Never )]
    public Nullable<int> PurchaseOrderLineFK
    {
      get { return this._PurchaseOrderLineFK; }
      set
      {
        if( this._PurchaseOrderLineFK != value )
        {
          if( this._PurchaseOrderLine.HasLoadedOrAssignedValue )
            throw new ForeignKeyReferenceAlreadyHasValueException();

          this.SendPropertyChanging();
          this._PurchaseOrderLineFK = value;
          this.SendPropertyChanged( "PurchaseOrderLineFK" );
        }
      }
    }

    [Column( Storage = "_PurchaseOrderReceivingLineStatusFK", DbType = "Int", UpdateCheck = UpdateCheck.Never )]
    public Nullable<int> PurchaseOrderReceivingLineStatusFK
    {
      get { return this._PurchaseOrderReceivingLineStatusFK; }
      set
      {
        if( this._PurchaseOrderReceivingLineStatusFK != value )
        {
          if( this._PurchaseOrderReceivingLineStatus.HasLoadedOrAssignedValue )
            throw new ForeignKeyReferenceAlreadyHasValueException();

          this.SendPropertyChanging();
          this._PurchaseOrderReceivingLineStatusFK = value;
          this.SendPropertyChanged( "PurchaseOrderReceivingLineStatusFK" );
        }
      }
    }

    /// <summary>
    /// Unlike the keys above, PurchaseOrderNumber and LineReferenceNumber belong to no association
    /// in this class, so they can change at any time without an exception.
    /// </summary>
    [Column( Storage = "_PurchaseOrderNumber", DbType = "Int", UpdateCheck = UpdateCheck.Never )]
    public Nullable<int> PurchaseOrderNumber
    {
      get { return this._PurchaseOrderNumber; }
      set
      {
        if( this._PurchaseOrderNumber != value )
        {
          this.SendPropertyChanging();
          this._PurchaseOrderNumber = value;
          this.SendPropertyChanged( "PurchaseOrderNumber" );
        }
      }
    }

    [Column( Storage = "_LineReferenceNumber", DbType = "Int", UpdateCheck = UpdateCheck.Never )]
    public Nullable<int> LineReferenceNumber
    {
      get { return this._LineReferenceNumber; }
      set
      {
        if( this._LineReferenceNumber != value )
        {
          this.SendPropertyChanging();
          this._LineReferenceNumber = value;
          this.SendPropertyChanged( "LineReferenceNumber" );
        }
      }
    }

    [Column( Storage = "_CertificationsRequired", DbType = "Bit", UpdateCheck = UpdateCheck.Never )]
    public Nullable<bool> CertificationsRequired
    {
      get { return this._CertificationsRequired; }
      set
      {
        if( this._CertificationsRequired != value )
        {
          this.SendPropertyChanging();
          this._CertificationsRequired = value;
          this.SendPropertyChanged( "CertificationsRequired" );
        }
      }
    }

    [Column( Storage = "_GotCertificate", DbType = "Bit", UpdateCheck = UpdateCheck.Never )]
    public Nullable<bool> GotCertificate
    {
      get { return this._GotCertificate; }
      set
      {
        if( this._GotCertificate != value )
        {
          this.SendPropertyChanging();
          this._GotCertificate = value;
          this.SendPropertyChanged( "GotCertificate" );
        }
      }
    }

    [Column( Storage = "_Inspected", DbType = "Bit", UpdateCheck = UpdateCheck.Never )]
    public Nullable<bool> Inspected
    {
      get { return this._Inspected; }
      set
      {
        if( this._Inspected != value )
        {
          this.SendPropertyChanging();
          this._Inspected = value;
          this.SendPropertyChanged( "Inspected" );
        }
      }
    }

    /// <summary>
    /// When LotPrice is true, Calculate prices the whole line as one unit: the extended amount
    /// becomes price times VendorUnit and Quantity is ignored.
    /// </summary>
    [Column( Storage = "_LotPrice", DbType = "Bit", UpdateCheck = UpdateCheck.Never )]
    public Nullable<bool> LotPrice
    {
      get { return this._LotPrice; }
      set
      {
        if( this._LotPrice != value )
        {
          this.SendPropertyChanging();
          this._LotPrice = value;
          this.SendPropertyChanged( "LotPrice" );
        }
      }
    }

    [Column( Storage = "_Posted", DbType = "Bit", UpdateCheck = UpdateCheck.Never )]
    public Nullable<bool> Posted
    {
      get { return this._Posted; }
      set
      {
        if( this._Posted != value )
        {
          this.SendPropertyChanging();
          this._Posted = value;
          this.SendPropertyChanged( "Posted" );
        }
      }
    }

    [Column( Storage = "_PurchaseToJob", DbType = "Bit", UpdateCheck = UpdateCheck.Never )]
    public Nullable<bool> PurchaseToJob
    {
      get { return this._PurchaseToJob; }
      set
      {
        if( this._PurchaseToJob != value )
        {
          this.SendPropertyChanging();
          this._PurchaseToJob = value;
          this.SendPropertyChanged( "PurchaseToJob" );
        }
      }
    }

    [Column( Storage = "_Rejected", DbType = "Bit", UpdateCheck = UpdateCheck.Never )]
    public Nullable<bool> Rejected
    {
      get { return this._Rejected; }
      set
      {
        if( this._Rejected != value )
        {
          this.SendPropertyChanging();
          this._Rejected = value;
          this.SendPropertyChanged( "Rejected" );
        }
      }
    }

    /// <summary>
    /// Only a value of true lets Calculate compute taxes. Null and false both leave every tax
    /// amount at 0, in both currencies.
    /// </summary>
    [Column( Storage = "_Taxable", DbType = "Bit", UpdateCheck = UpdateCheck.Never )]
    public Nullable<bool> Taxable
    {
      get { return this._Taxable; }
      set
      {
        if( this._Taxable != value )
        {
          this.SendPropertyChanging();
          this._Taxable = value;
          this.SendPropertyChanged( "Taxable" );
        }
      }
    }

    [Column( Storage = "_DueDate", DbType = "DateTime", UpdateCheck = UpdateCheck.Never )]
    public Nullable<DateTime> DueDate
    {
      get { return this._DueDate; }
      set
      {
        if( this._DueDate != value )
        {
          this.SendPropertyChanging();
          this._DueDate = value;
          this.SendPropertyChanged( "DueDate" );
        }
      }
    }

    [Column( Storage = "_ReceiveDate", DbType = "DateTime", UpdateCheck = UpdateCheck.Never )]
    public Nullable<DateTime> ReceiveDate
    {
      get { return this._ReceiveDate; }
      set
      {
        if( this._ReceiveDate != value )
        {
          this.SendPropertyChanging();
          this._ReceiveDate = value;
          this.SendPropertyChanged( "ReceiveDate" );
        }
      }
    }

    [Column( Storage = "_ConfirmDate", DbType = "DateTime", UpdateCheck = UpdateCheck.Never )]
    public Nullable<DateTime> ConfirmDate
    {
      get { return this._ConfirmDate; }
      set
      {
        if( this._ConfirmDate != value )
        {
          this.SendPropertyChanging();
          this._ConfirmDate = value;
          this.SendPropertyChanged( "ConfirmDate" );
        }
      }
    }

    [Column( Storage = "_PostDate", DbType = "DateTime", UpdateCheck = UpdateCheck.Never )]
    public Nullable<DateTime> PostDate
    {
      get { return this._PostDate; }
      set
      {
        if( this._PostDate != value )
        {
          this.SendPropertyChanging();
          this._PostDate = value;
          this.SendPropertyChanged( "PostDate" );
        }
      }
    }

    [Column( Storage = "_Revision", DbType = "NVarChar(20)", UpdateCheck = UpdateCheck.Never )]
    public string Revision
    {
      get { return this._Revision; }
      set
      {
        if( this._Revision != value )
        {
          this.SendPropertyChanging();
          this._Revision = value;
          this.SendPropertyChanged( "Revision" );
        }
      }
    }

    [Column( Storage = "_Description", DbType = "NVarChar(150)", UpdateCheck = UpdateCheck.Never )]
    public string Description
    {
      get { return this._Description; }
      set
      {
        if( this._Description != value )
        {
          this.SendPropertyChanging();
          this._Description = value;
          this.SendPropertyChanged( "Description" );
        }
      }
    }

    [Column( Storage = "_LotNumber", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never )]
    public string LotNumber
    {
      get { return this._LotNumber; }
      set
      {
        if( this._LotNumber != value )
        {
          this.SendPropertyChanging();
          this._LotNumber = value;
          this.SendPropertyChanged( "LotNumber" );
        }
      }
    }

    [Column( Storage = "_PartNumber", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never )]
    public string PartNumber
    {
      get { return this._PartNumber; }
      set
      {
        if( this._PartNumber != value )
        {
          this.SendPropertyChanging();
          this._PartNumber = value;
          this.SendPropertyChanged( "PartNumber" );
        }
      }
    }

    [Column( Storage = "_SerialNumber", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never )]
    public string SerialNumber
    {
      get { return this._SerialNumber; }
      set
      {
        if( this._SerialNumber != value )
        {
          this.SendPropertyChanging();
          this._SerialNumber = value;
          this.SendPropertyChanged( "SerialNumber" );
        }
      }
    }

    [Column( Storage = "_VendorPartNumber", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never )]
    public string VendorPartNumber
    {
      get { return this._VendorPartNumber; }
      set
      {
        if( this._VendorPartNumber != value )
        {
          this.SendPropertyChanging();
          this._VendorPartNumber = value;
          this.SendPropertyChanged( "VendorPartNumber" );
        }
      }
    }

    [Column( Storage = "_RejectedQuantity", DbType = "Decimal(15,3)", UpdateCheck = UpdateCheck.Never )]
    public Nullable<decimal> RejectedQuantity
    {
      get { return this._RejectedQuantity; }
      set
      {
        if( this._RejectedQuantity != value )
        {
          this.SendPropertyChanging();
          this._RejectedQuantity = value;
          this.SendPropertyChanged( "RejectedQuantity" );
        }
      }
    }

    [Column( Storage = "_StockWidth", DbType = "Decimal(15,5)", UpdateCheck = UpdateCheck.Never )]
    public Nullable<decimal> StockWidth
    {
      get { return this._StockWidth; }
      set
      {
        if( this._StockWidth != value )
        {
          this.SendPropertyChanging();
          this._StockWidth = value;
          this.SendPropertyChanged( "StockWidth" );
        }
      }
    }

    [Column( Storage = "_StockLength", DbType = "Decimal(15,5)", UpdateCheck = UpdateCheck.Never )]
    public Nullable<decimal> StockLength
    {
      get { return this._StockLength; }
      set
      {
        if( this._StockLength != value )
        {
          this.SendPropertyChanging();
          this._StockLength = value;
          this.SendPropertyChanged( "StockLength" );
        }
      }
    }

    /// <summary>
    /// VendorUnit multiplies both extended amounts in Calculate. A null VendorUnit counts as 0 and
    /// zeroes the price part of the line, so the taxes come out as 0 and only the miscellaneous
    /// charges reach the totals.
    /// </summary>
    [Column( Storage = "_VendorUnit", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never )]
    public Nullable<decimal> VendorUnit
    {
      get { return this._VendorUnit; }
      set
      {
        if( this._VendorUnit != value )
        {
          this.SendPropertyChanging();
          this._VendorUnit = value;
          this.SendPropertyChanged( "VendorUnit" );
        }
      }
    }

    /// <summary>
    /// Calculate reads a null Quantity as zero, so a line with no quantity gets a pre-tax extended
    /// amount of 0 unless LotPrice is set.
    /// </summary>
    [Column( Storage = "_Quantity", DbType = "Decimal(15,3)", UpdateCheck = UpdateCheck.Never )]
    public Nullable<decimal> Quantity
    {
      get { return this._Quantity; }
      set
      {
        if( this._Quantity != value )
        {
          this.SendPropertyChanging();
          this._Quantity = value;
          this.SendPropertyChanged( "Quantity" );
        }
      }
    }

    [Column( Storage = "_QuantityOrdered", DbType = "Decimal(15,3)", UpdateCheck = UpdateCheck.Never )]
    public Nullable<decimal> QuantityOrdered
    {
      get { return this._QuantityOrdered; }
      set
      {
        if( this._QuantityOrdered != value )
        {
          this.SendPropertyChanging();
          this._QuantityOrdered = value;
          this.SendPropertyChanged( "QuantityOrdered" );
        }
      }
    }

    /// <summary>
    /// Price and ForeignCurrencyPrice are paired. Calculate overwrites one from the other according
    /// to the header's ShowByHomeCurrency flag, so any value typed into the derived side is
    /// replaced on the next Calculate.
    /// </summary>
    [Column( Storage = "_Price", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never )]
    public Nullable<decimal> Price
    {
      get { return this._Price; }
      set
      {
        if( this._Price != value )
        {
          this.SendPropertyChanging();
          this._Price = value;
          this.SendPropertyChanged( "Price" );
        }
      }
    }

    [Column( Storage = "_MiscellaneousAmount1", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never )]
    public Nullable<decimal> MiscellaneousAmount1
    {
      get { return this._MiscellaneousAmount1; }
      set
      {
        if( this._MiscellaneousAmount1 != value )
        {
          this.SendPropertyChanging();
          this._MiscellaneousAmount1 = value;
          this.SendPropertyChanged( "MiscellaneousAmount1" );
        }
      }
    }

    [Column( Storage = "_MiscellaneousAmount2", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never )]
    public Nullable<decimal> MiscellaneousAmount2
    {
      get { return this._MiscellaneousAmount2; }
      set
      {
        if( this._MiscellaneousAmount2 != value )
        {
          this.SendPropertyChanging();
          this._MiscellaneousAmount2 = value;
          this.SendPropertyChanged( "MiscellaneousAmount2" );
        }
      }
    }

    [Column( Storage = "_MiscellaneousAmount3", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never )]
    public Nullable<decimal> MiscellaneousAmount3
    {
      get { return this._MiscellaneousAmount3; }
      set
      {
        if( this._MiscellaneousAmount3 != value )
        {
          this.SendPropertyChanging();
          this._MiscellaneousAmount3 = value;
          this.SendPropertyChanged( "MiscellaneousAmount3" );
        }
      }
    }

    /// <summary>
    /// Calculate writes this as the sum of the three miscellaneous amounts. A value set directly is
    /// replaced on the next Calculate, and becomes null when Calculate runs without a header.
    /// </summary>
    [Column( Storage = "_TotalMiscellaneousAmount", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never )]
    public Nullable<decimal> TotalMiscellaneousAmount
    {
      get { return this._TotalMiscellaneousAmount; }
      set
      {
        if( this._TotalMiscellaneousAmount != value )
        {
          this.SendPropertyChanging();
          this._TotalMiscellaneousAmount = value;
          this.SendPropertyChanged( "TotalMiscellaneousAmount" );
        }
      }
    }

    /// <summary>
    /// SalesTax1Amount through SalesTax4Amount receive Calculate's four home-currency tax results
    /// in order. Each is already rounded when the rounding type asks for it.
    /// </summary>
    [Column( Storage = "_SalesTax1Amount", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never )]
    public Nullable<decimal> SalesTax1Amount
    {
      get { return this._SalesTax1Amount; }
      set
      {
        if( this._SalesTax1Amount != value )
        {
          this.SendPropertyChanging();
          this._SalesTax1Amount = value;
          this.SendPropertyChanged( "SalesTax1Amount" );
        }
      }
    }

    [Column( Storage = "_SalesTax2Amount", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never )]
    public Nullable<decimal> SalesTax2Amount
    {
      get { return this._SalesTax2Amount; }
      set
      {
        if( this._SalesTax2Amount != value )
        {
          this.SendPropertyChanging();
          this._SalesTax2Amount = value;
          this.SendPropertyChanged( "SalesTax2Amount" );
        }
      }
    }

    [Column( Storage = "_SalesTax3Amount", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never )]
    public Nullable<decimal> SalesTax3Amount
    {
      get { return this._SalesTax3Amount; }
      set
      {
        if( this._SalesTax3Amount != value )
        {
          this.SendPropertyChanging();
          this._SalesTax3Amount = value;
          this.SendPropertyChanged( "SalesTax3Amount" );
        }
      }
    }

    [Column( Storage = "_SalesTax4Amount", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never )]
    public Nullable<decimal> SalesTax4Amount
    {
      get { return this._SalesTax4Amount; }
      set
      {
        if( this._SalesTax4Amount != value )
        {
          this.SendPropertyChanging();
          this._SalesTax4Amount = value;
          this.SendPropertyChanged( "SalesTax4Amount" );
        }
      }
    }

    /// <summary>
    /// Calculate sets this to the quantity, price and unit product, plus all four taxes, plus the
    /// three miscellaneous amounts, all in home currency.
    /// </summary>
    [Column( Storage = "_ExtendedAmount", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never )]
    public Nullable<decimal> ExtendedAmount
    {
      get { return this._ExtendedAmount; }
      set
      {
        if( this._ExtendedAmount != value )
        {
          this.SendPropertyChanging();
          this._ExtendedAmount = value;
          this.SendPropertyChanged( "ExtendedAmount" );
        }
      }
    }

    [Column( Storage = "_ForeignCurrencyPrice", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never )]
    public Nullable<decimal> ForeignCurrencyPrice
    {
      get { return this._ForeignCurrencyPrice; }
      set
      {
        if( this._ForeignCurrencyPrice != value )
        {
          this.SendPropertyChanging();
          this._ForeignCurrencyPrice = value;
          this.SendPropertyChanged( "ForeignCurrencyPrice" );
        }
      }
    }

    [Column( Storage = "_ForeignCurrencyMiscellaneousAmount1", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never )]
    public Nullable<decimal> ForeignCurrencyMiscellaneousAmount1
    {
      get { return this._ForeignCurrencyMiscellaneousAmount1; }
      set
      {
        if( this._ForeignCurrencyMiscellaneousAmount1 != value )
        {
          this.SendPropertyChanging();
          this._ForeignCurrencyMiscellaneousAmount1 = value;
          this.SendPropertyChanged( "ForeignCurrencyMiscellaneousAmount1" );
        }
      }
    }

    [Column( Storage = "_ForeignCurrencyMiscellaneousAmount2", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never )]
    public Nullable<decimal> ForeignCurrencyMiscellaneousAmount2
    {
      get { return this._ForeignCurrencyMiscellaneousAmount2; }
      set
      {
        if( this._ForeignCurrencyMiscellaneousAmount2 != value )
        {
          this.SendPropertyChanging();
          this._ForeignCurrencyMiscellaneousAmount2 = value;
          this.SendPropertyChanged( "ForeignCurrencyMiscellaneousAmount2" );
        }
      }
    }

    [Column( Storage = "_ForeignCurrencyMiscellaneousAmount3", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never )]
    public Nullable<decimal> ForeignCurrencyMiscellaneousAmount3
    {
      get { return this._ForeignCurrencyMiscellaneousAmount3; }
      set
      {
        if( this._ForeignCurrencyMiscellaneousAmount3 != value )
        {
          this.SendPropertyChanging();
          this._ForeignCurrencyMiscellaneousAmount3 = value;
          this.SendPropertyChanged( "ForeignCurrencyMiscellaneousAmount3" );
        }
      }
    }

    [Column( Storage = "_ForeignCurrencyTotalMiscellaneousAmount", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never )]
    public Nullable<decimal> ForeignCurrencyTotalMiscellaneousAmount
    {
      get { return this._ForeignCurrencyTotalMiscellaneousAmount; }
      set
      {
        if( this._ForeignCurrencyTotalMiscellaneousAmount != value )
        {
          this.SendPropertyChanging();
          this._ForeignCurrencyTotalMiscellaneousAmount = value;
          this.SendPropertyChanged( "ForeignCurrencyTotalMiscellaneousAmount" );
        }
      }
    }

    [Column( Storage = "_ForeignCurrencySalesTax1Amount", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never )]
    public Nullable<decimal> ForeignCurrencySalesTax1Amount
    {
      get { return this._ForeignCurrencySalesTax1Amount; }
      set
      {
        if( this._ForeignCurrencySalesTax1Amount != value )
        {
          this.SendPropertyChanging();
          this._ForeignCurrencySalesTax1Amount = value;
          this.SendPropertyChanged( "ForeignCurrencySalesTax1Amount" );
        }
      }
    }

    [Column( Storage = "_ForeignCurrencySalesTax2Amount", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never )]
    public Nullable<decimal> ForeignCurrencySalesTax2Amount
    {
      get { return this._ForeignCurrencySalesTax2Amount; }
      set
      {
        if( this._ForeignCurrencySalesTax2Amount != value )
        {
          this.SendPropertyChanging();
          this._ForeignCurrencySalesTax2Amount = value;
          this.SendPropertyChanged( "ForeignCurrencySalesTax2Amount" );
        }
      }
    }

    [Column( Storage = "_ForeignCurrencySalesTax3Amount", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never )]
    public Nullable<decimal> ForeignCurrencySalesTax3Amount
    {
      get { return this._ForeignCurrencySalesTax3Amount; }
      set
      {
        if( this._ForeignCurrencySalesTax3Amount != value )
        {
          this.SendPropertyChanging();
          this._ForeignCurrencySalesTax3Amount = value;
          this.SendPropertyChanged( "ForeignCurrencySalesTax3Amount" );
        }
      }
    }

    [Column( Storage = "_ForeignCurrencySalesTax4Amount", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never )]
    public Nullable<decimal> ForeignCurrencySalesTax4Amount
    {
      get { return this._ForeignCurrencySalesTax4Amount; }
      set
      {
        if( this._ForeignCurrencySalesTax4Amount != value )
        {
          this.SendPropertyChanging();
          this._ForeignCurrencySalesTax4Amount = value;
          this.SendPropertyChanged( "ForeignCurrencySalesTax4Amount" );
        }
      }
    }

    [Column( Storage = "_ForeignCurrencyExtendedAmount", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never )]
    public Nullable<decimal> ForeignCurrencyExtendedAmount
    {
      get { return this._ForeignCurrencyExtendedAmount; }
      set
      {
        if( this._ForeignCurrencyExtendedAmount != value )
        {
          this.SendPropertyChanging();
          this._ForeignCurrencyExtendedAmount = value;
          this.SendPropertyChanged( "ForeignCurrencyExtendedAmount" );
        }
      }
    }

    [Column( Storage = "_InspectComment", DbType = "NVarChar(MAX)", UpdateCheck = UpdateCheck.Never )]
    public string InspectComment
    {
      get { return this._InspectComment; }
      set
      {
        if( this._InspectComment != value )
        {
          this.SendPropertyChanging();
          this._InspectComment = value;
          this.SendPropertyChanged( "InspectComment" );
        }
      }
    }

    [Column( Storage = "_RejectComment", DbType = "NVarChar(MAX)", UpdateCheck = UpdateCheck.Never )]
    public string RejectComment
    {
      get { return this._RejectComment; }
      set
      {
        if( this._RejectComment != value )
        {
          this.SendPropertyChanging();
          this._RejectComment = value;
          this.SendPropertyChanged( "RejectComment" );
        }
      }
    }

    [Column( Storage = "_Comment", DbType = "NVarChar(MAX)", UpdateCheck = UpdateCheck.Never )]
    public string Comment
    {
      get { return this._Comment; }
      set
      {
        if( this._Comment != value )
        {
          this.SendPropertyChanging();
          this._Comment = value;
          this.SendPropertyChanged( "Comment" );
        }
      }
    }

    [Column( Storage = "_LandedCost", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never )]
    public System.Nullable<decimal> LandedCost
    {
      get { return this._LandedCost; }
      set
      {
        if( this._LandedCost != value )
        {
          this.SendPropertyChanging();
          this._LandedCost = value;
          this.SendPropertyChanged( "LandedCost" );
        }
      }
    }

    [Column( Storage = "_NotifyComment", DbType = "NVarChar(MAX)", UpdateCheck = UpdateCheck.Never )]
    public string NotifyComment
    {
      get { return this._NotifyComment; }
      set
      {
        if( this._NotifyComment != value )
        {
          this.SendPropertyChanging();
          this._NotifyComment = value;
          this.SendPropertyChanged( "NotifyComment" );
        }
      }
    }

    [Column( Storage = "_PopupNotifyComment", DbType = "Bit", UpdateCheck = UpdateCheck.Never )]
    public System.Nullable<bool> PopupNotifyComment
    {
      get { return this._PopupNotifyComment; }
      set
      {
        if( this._PopupNotifyComment != value )
        {
          this.SendPropertyChanging();
          this._PopupNotifyComment = value;
          this.SendPropertyChanged( "PopupNotifyComment" );
        }
      }
    }

    /// <summary>
    /// This rowversion column is the version member. LINQ to SQL compares it in the WHERE clause of
    /// updates and deletes, and raises ChangeConflictException on SubmitChanges when the row was
    /// changed since it was read. AutoSync.Always reloads the new value after each insert and
    /// update.
    /// </summary>
    [Column( Storage = "_LastAccess", DbType = "rowversion", IsVersion = true, AutoSync = AutoSync.Always, IsDbGenerated = true, UpdateCheck = UpdateCheck.Never )]
    public Binary LastAccess
    {
      get { return this._LastAccess; }
      set
      {
        if( this._LastAccess != value )
        {
          this.SendPropertyChanging();
          this._LastAccess = value;
          this.SendPropertyChanged( "LastAccess" );
        }
      }
    }

    #endregion

    #region "Data Properties"

    /// <summary>
    /// Picked and the three box properties carry no Column attribute, so the data context neither
    /// loads nor saves them. They still raise both change events like the mapped columns.
    /// </summary>
    public bool Picked
    {
      get { return _Picked; }
      set
      {
        if( _Picked != value )
        {
          SendPropertyChanging();
          _Picked = value;
          SendPropertyChanged( "Picked" );
        }
      }
    }

    public decimal QuantityPerBox
    {
      get { return _QuantityPerBox; }
      set
      {
        if( _QuantityPerBox != value )
        {
          SendPropertyChanging();
          _QuantityPerBox = value;
          SendPropertyChanged( "QuantityPerBox" );
        }
      }
    }

    public int NumberOfBox
    {
      get { return _NumberOfBox; }
      set
      {
        if( _NumberOfBox != value )
        {
          SendPropertyChanging();
          _NumberOfBox = value;
          SendPropertyChanged( "NumberOfBox" );
        }
      }
    }

    public int BoxNumber
    {
      get { return _BoxNumber; }
      set
      {
        if( _BoxNumber != value )
        {
          SendPropertyChanging();
          _BoxNumber = value;
          SendPropertyChanged( "BoxNumber" );
        }
      }
    }

    #endregion

    #region "Entity Set/Reference"

    /// <summary>
    /// EntitySet fields hold the children whose key points at this line. EntityRef fields hold the
    /// parents this line points at and track whether each has been loaded or assigned, which the
    /// key setters above check.
    /// </summary>
    private EntitySet<PurchaseOrderReceivingLineRequirement> _PurchaseOrderReceivingLineRequirements;
    private EntitySet<QualityControl> _QualityControls;
    private EntityRef<GeneralLedgerAccount> _GeneralLedgerAccount;
    private EntityRef<Item> _Item;
    private EntityRef<ItemInventoryLocation> _ItemInventoryLocation;
    private EntityRef<PurchaseOrderLine> _PurchaseOrderLine;
    private EntityRef<PurchaseOrderReceiving> _PurchaseOrderReceiving;
    private EntityRef<PurchaseOrderReceivingLineStatus> _PurchaseOrderReceivingLineStatus;
    private EntityRef<UnitOfMeasureSet> _UnitOfMeasureSet;
    private EntityRef<User> _User;

    /// <summary>
    /// Setting this property keeps the same collection object. Assign clears the existing set and
    /// adds the given items, so the attach and detach callbacks run for each entry.
    /// </summary>
    [Association( Name = "PurchaseOrderReceivingLine_PurchaseOrderReceivingLineRequirement", Storage = "_PurchaseOrderReceivingLineRequirements", ThisKey = "PurchaseOrderReceivingLinePK", OtherKey = "PurchaseOrderReceivingLineFK" )]
    public EntitySet<PurchaseOrderReceivingLineRequirement> PurchaseOrderReceivingLineRequirements
    {
      get { return this._PurchaseOrderReceivingLineRequirements; }
      set { this._PurchaseOrderReceivingLineRequirements.Assign( value ); }
    }

    [Association( Name = "PurchaseOrderReceivingLine_QualityControl", Storage = "_QualityControls", ThisKey = "PurchaseOrderReceivingLinePK", OtherKey = "PurchaseOrderReceivingLineFK" )]
    public EntitySet<QualityControl> QualityControls
    {
      get { return this._QualityControls; }
      set { this._QualityControls.Assign( value ); }
    }

    [Association( Name = "GeneralLedgerAccount_PurchaseOrderReceivingLine", Storage = "_GeneralLedgerAccount", ThisKey = "GeneralLedgerAccountFK", OtherKey = "GeneralLedgerAccountPK", IsForeignKey = true )]
    public GeneralLedgerAccount GeneralLedgerAccount
    {
      get { return this._GeneralLedgerAccount.Entity; }
      set
      {
        GeneralLedgerAccount previousValue = this._GeneralLedgerAccount.Entity;
        // The body runs when the parent differs or when the reference has never been loaded or
        // assigned. So even a first assignment of null marks the reference as assigned and blocks
        // later direct changes through GeneralLedgerAccountFK.
        if( previousValue != value || this._GeneralLedgerAccount.HasLoadedOrAssignedValue == false )
        {
          this.SendPropertyChanging();
          // The old parent's reference is cleared before the line is removed from that parent's
          // collection. If that removal sets this property back to null, the setter finds null
          // already in place with the reference assigned and returns without recursing.
          if( previousValue != null )
          {
            this._GeneralLedgerAccount.Entity = null;
            previousValue.PurchaseOrderReceivingLines.Remove( this );
          }

          // The new parent is stored, the line is added to its collection, and the key is copied
          // from the parent's primary key. The key goes straight to the field, because the
          // GeneralLedgerAccountFK setter would now throw, so no change event is raised under the
          // key's name.
          this._GeneralLedgerAccount.Entity = value;
          if( value != null )
          {
            value.PurchaseOrderReceivingLines.Add( this );
            this._GeneralLedgerAccountFK = value.GeneralLedgerAccountPK;
          }
          else
          {
            // Clearing the parent also clears the key, so the column is written as NULL when the
            // change is saved.
            this._GeneralLedgerAccountFK = default( Nullable<int> );
          }

          this.SendPropertyChanged( "GeneralLedgerAccount" );
        }
      }
    }

    [Association( Name = "Item_PurchaseOrderReceivingLine", Storage = "_Item", ThisKey = "ItemFK", OtherKey = "ItemPK", IsForeignKey = true )]
    public Item Item
    {
      get { return this._Item.Entity; }
      set
      {
        Item previousValue = this._Item.Entity;
        if( previousValue != value || this._Item.HasLoadedOrAssignedValue == false )
        {
          this.SendPropertyChanging();
          if( previousValue != null )
          {
            this._Item.Entity = null;
            previousValue.PurchaseOrderReceivingLines.Remove( this );
          }

          this._Item.Entity = value;
          if( value != null )
          {
            value.PurchaseOrderReceivingLines.Add( this );
            this._ItemFK = value.ItemPK;
          }
          else
          {
            this._ItemFK = default( Nullable<int> );
          }

          this.SendPropertyChanged( "Item" );
        }
      }
    }

    [Association( Name = "ItemInventoryLocation_PurchaseOrderReceivingLine", Storage = "_ItemInventoryLocation", ThisKey = "ItemInventoryLocationFK", OtherKey = "ItemInventoryLocationPK", IsForeignKey = true )]
    public ItemInventoryLocation ItemInventoryLocation
    {
      get { return this._ItemInventoryLocation.Entity; }
      set
      {
        ItemInventoryLocation previousValue = this._ItemInventoryLocation.Entity;
        if( previousValue != value || this._ItemInventoryLocation.HasLoadedOrAssignedValue == false )
        {
          this.SendPropertyChanging();
          if( previousValue != null )
          {
            this._ItemInventoryLocation.Entity = null;
            previousValue.PurchaseOrderReceivingLines.Remove( this );
          }

          this._ItemInventoryLocation.Entity = value;
          if( value != null )
          {
            value.PurchaseOrderReceivingLines.Add( this );
            this._ItemInventoryLocationFK = value.ItemInventoryLocationPK;
          }
          else
          {
            this._ItemInventoryLocationFK = default( Nullable<int> );
          }

          this.SendPropertyChanged( "ItemInventoryLocation" );
        }
      }
    }

    [Association( Name = "PurchaseOrderLine_PurchaseOrderReceivingLine", Storage = "_PurchaseOrderLine", ThisKey = "PurchaseOrderLineFK", OtherKey = "PurchaseOrderLinePK", IsForeignKey = true )]
    public PurchaseOrderLine PurchaseOrderLine
    {
      get { return this._PurchaseOrderLine.Entity; }
      set
      {
        PurchaseOrderLine previousValue = this._PurchaseOrderLine.Entity;
        if( previousValue != value || this._PurchaseOrderLine.HasLoadedOrAssignedValue == false )
        {
          this.SendPropertyChanging();
          if( previousValue != null )
          {
            this._PurchaseOrderLine.Entity = null;
            previousValue.PurchaseOrderReceivingLines.Remove( this );
          }

          this._PurchaseOrderLine.Entity = value;
          if( value != null )
          {
            value.PurchaseOrderReceivingLines.Add( this );
            this._PurchaseOrderLineFK = value.PurchaseOrderLinePK;
          }
          else
          {
            this._PurchaseOrderLineFK = default( Nullable<int> );
          }

          this.SendPropertyChanged( "PurchaseOrderLine" );
        }
      }
    }

    /// <summary>
    /// Calculate takes its header as a parameter instead of reading this property, so a line can be
    /// recomputed against a header it is not attached to. The DeleteRule value is association
    /// metadata used when a schema is generated from the mapping.
    /// </summary>
    [Association( Name = "PurchaseOrderReceiving_PurchaseOrderReceivingLine", Storage = "_PurchaseOrderReceiving", ThisKey = "PurchaseOrderReceivingFK", OtherKey = "PurchaseOrderReceivingPK", IsForeignKey = true, DeleteRule = "CASCADE" )]
    public PurchaseOrderReceiving PurchaseOrderReceiving
    {
      get { return this._PurchaseOrderReceiving.Entity; }
      set
      {
        PurchaseOrderReceiving previousValue = this._PurchaseOrderReceiving.Entity;
        if( previousValue != value || this._PurchaseOrderReceiving.HasLoadedOrAssignedValue == false )
        {
          this.SendPropertyChanging();
          if( previousValue != null )
          {
            this._PurchaseOrderReceiving.Entity = null;
            previousValue.PurchaseOrderReceivingLines.Remove( this );
          }

          this._PurchaseOrderReceiving.Entity = value;
          if( value != null )
          {
            value.PurchaseOrderReceivingLines.Add( this );
            this._PurchaseOrderReceivingFK = value.PurchaseOrderReceivingPK;
          }
          else
          {
            this._PurchaseOrderReceivingFK = default( Nullable<int> );
          }

          this.SendPropertyChanged( "PurchaseOrderReceiving" );
        }
      }
    }

    [Association( Name = "PurchaseOrderReceivingLineStatus_PurchaseOrderReceivingLine", Storage = "_PurchaseOrderReceivingLineStatus", ThisKey = "PurchaseOrderReceivingLineStatusFK", OtherKey = "PurchaseOrderReceivingLineStatusPK", IsForeignKey = true )]
    public PurchaseOrderReceivingLineStatus PurchaseOrderReceivingLineStatus
    {
      get { return this._PurchaseOrderReceivingLineStatus.Entity; }
      set
      {
        PurchaseOrderReceivingLineStatus previousValue = this._PurchaseOrderReceivingLineStatus.Entity;
        if( previousValue != value || this._PurchaseOrderReceivingLineStatus.HasLoadedOrAssignedValue == false )
        {
          this.SendPropertyChanging();
          if( previousValue != null )
          {
            this._PurchaseOrderReceivingLineStatus.Entity = null;
            previousValue.PurchaseOrderReceivingLines.Remove( this );
          }

          this._PurchaseOrderReceivingLineStatus.Entity = value;
          if( value != null )
          {
            value.PurchaseOrderReceivingLines.Add( this );
            this._PurchaseOrderReceivingLineStatusFK = value.PurchaseOrderReceivingLineStatusPK;
          }
          else
          {
            this._PurchaseOrderReceivingLineStatusFK = default( Nullable<int> );
          }

          this.SendPropertyChanged( "PurchaseOrderReceivingLineStatus" );
        }
      }
    }

    [Association( Name = "UnitOfMeasureSet_PurchaseOrderReceivingLine", Storage = "_UnitOfMeasureSet", ThisKey = "UnitOfMeasureSetFK", OtherKey = "UnitOfMeasureSetPK", IsForeignKey = true )]
    public UnitOfMeasureSet UnitOfMeasureSet
    {
      get { return this._UnitOfMeasureSet.Entity; }
      set
      {
        UnitOfMeasureSet previousValue = this._UnitOfMeasureSet.Entity;
        if( previousValue != value || this._UnitOfMeasureSet.HasLoadedOrAssignedValue == false )
        {
          this.SendPropertyChanging();
          if( previousValue != null )
          {
            this._UnitOfMeasureSet.Entity = null;
            previousValue.PurchaseOrderReceivingLines.Remove( this );
          }

          this._UnitOfMeasureSet.Entity = value;
          if( value != null )
          {
            value.PurchaseOrderReceivingLines.Add( this );
            this._UnitOfMeasureSetFK = value.UnitOfMeasureSetPK;
          }
          else
          {
            this._UnitOfMeasureSetFK = default( Nullable<int> );
          }

          this.SendPropertyChanged( "UnitOfMeasureSet" );
        }
      }
    }

    /// <summary>
    /// The User parent is joined through InspectorFK, so assigning a User stores that user's key as
    /// the line's inspector.
    /// </summary>
    [Association( Name = "User_PurchaseOrderReceivingLine", Storage = "_User", ThisKey = "InspectorFK", OtherKey = "UserPK", IsForeignKey = true )]
    public User User
    {
      get { return this._User.Entity; }
      set
      {
        User previousValue = this._User.Entity;
        if( previousValue != value || this._User.HasLoadedOrAssignedValue == false )
        {
          this.SendPropertyChanging();
          if( previousValue != null )
          {
            this._User.Entity = null;
            previousValue.PurchaseOrderReceivingLines.Remove( this );
          }

          this._User.Entity = value;
          if( value != null )
          {
            value.PurchaseOrderReceivingLines.Add( this );
            this._InspectorFK = value.UserPK;
          }
          else
          {
            this._InspectorFK = default( Nullable<int> );
          }

          this.SendPropertyChanged( "User" );
        }
      }
    }

    /// <summary>
    /// The EntitySet calls this when a requirement is added. Raising PropertyChanging first tells
    /// the change tracker that this line is about to change, and then the child's back reference is
    /// pointed at this line.
    /// </summary>
    private void attach_PurchaseOrderReceivingLineRequirements( PurchaseOrderReceivingLineRequirement entity )
    {
      this.SendPropertyChanging();
      entity.PurchaseOrderReceivingLine = this;
    }

    /// <summary>
    /// Called when a requirement leaves the set. It clears the child's back reference so the child
    /// no longer refers to this line.
    /// </summary>
    private void detach_PurchaseOrderReceivingLineRequirements( PurchaseOrderReceivingLineRequirement entity )
    {
      this.SendPropertyChanging();
      entity.PurchaseOrderReceivingLine = null;
    }

    /// <summary>
    /// Quality control rows are linked the same way as requirements, through their
    /// PurchaseOrderReceivingLine reference.
    /// </summary>
    private void attach_QualityControls( QualityControl entity )
    {
      this.SendPropertyChanging();
      entity.PurchaseOrderReceivingLine = this;
    }

    private void detach_QualityControls( QualityControl entity )
    {
      this.SendPropertyChanging();
      entity.PurchaseOrderReceivingLine = null;
    }

    #endregion

    #region "Property Change Notification"

    /// <summary>
    /// One shared instance with an empty property name serves every PropertyChanging event, so
    /// listeners learn that the entity is about to change but not which property.
    /// </summary>
    private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs( string.Empty );

    public event PropertyChangingEventHandler PropertyChanging;

    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// Both raisers are virtual so a subclass can observe every change. The handler runs only when
    /// at least one listener has subscribed.
    /// </summary>
    protected virtual void SendPropertyChanging()
    {
      if( this.PropertyChanging != null )
        this.PropertyChanging( this, emptyChangingEventArgs );
    }

    /// <summary>
    /// A new PropertyChangedEventArgs is built on each call because it carries the specific
    /// property name, unlike the shared changing arguments.
    /// </summary>
    protected virtual void SendPropertyChanged( string propertyName )
    {
      if( this.PropertyChanged != null )
        this.PropertyChanged( this, new PropertyChangedEventArgs( propertyName ) );
    }

    #endregion

    #region "Calculate"

    /// <summary>
    /// Recomputes every derived money field of the line from the header passed in, reading rates,
    /// conversion value and billing address from that argument. Home and foreign amounts are worked
    /// out in two parallel passes with the same tax rules. Taxes apply only to the quantity, price
    /// and unit product. Miscellaneous charges are added after the taxes, so they are never taxed.
    /// decimalDigits matters only when rounding is on.
    /// </summary>
    public void Calculate( PurchaseOrderReceiving purchaseOrderReceiving, SalesTaxRoundingType salesTaxRoundingType, int decimalDigits )
    {
      // A null header is not an error: the else branch clears every computed total to null and
      // leaves the prices and the entered miscellaneous amounts as they are.
      if(purchaseOrderReceiving!=null)
      {
        const decimal cPercentage = 100.0m;

        // Rounding applies only when a rounding type is given and its Code is "002". Any other
        // code, or null, keeps full precision on every tax. When rounding is on, Math.Round uses
        // banker's rounding, so with decimalDigits 2 a tax of 0.125 becomes 0.12. A decimalDigits
        // outside 0 to 28 throws ArgumentOutOfRangeException.
        bool roundTaxableAmounts = (salesTaxRoundingType!=null&&salesTaxRoundingType.Code=="002");

        // The four home-currency taxes are taxAmount through taxAmount3, and the four foreign ones
        // are taxableAmount through taxableAmount3. All start at 0, so a non-taxable line stores
        // 0, not null, for each tax.
        decimal taxableAmount = 0;
        decimal taxableAmount1 = 0;
        decimal taxableAmount2 = 0;
        decimal taxableAmount3 = 0;
        decimal taxAmount = 0;
        decimal taxAmount1 = 0;
        decimal taxAmount2 = 0;
        decimal taxAmount3 = 0;

        decimal quantity = 0;

        if(Quantity!=null)
          quantity = (decimal)Quantity;

        decimal vendorUnit = 0;

        if(VendorUnit!=null)
          vendorUnit = (decimal)VendorUnit;

        // Lot pricing sets the multiplier to 1 only for the extended amounts. Example: Quantity
        // 10, Price 25 and VendorUnit 1 give 250 normally and 25 with LotPrice true.
        decimal quantityForExtendedAmount = quantity;
        if(LotPrice!=null&&((bool)LotPrice)==true)
          quantityForExtendedAmount = 1;

        // A missing conversion value counts as 1, which makes the foreign and home prices equal. A
        // zero value is kept and is handled in the foreign-to-home branch.
        decimal conversionValue = 1;

        if(purchaseOrderReceiving.ConversionValue!=null)
          conversionValue = (decimal)purchaseOrderReceiving.ConversionValue;

        decimal price = 0;
        decimal foreignCurrencyPrice = 0;

        // When the header shows home currency, Price is the input and the foreign price is Price
        // times the conversion value. Price 5 with ConversionValue 2 gives ForeignCurrencyPrice
        // 10, which is written back to the property.
        if(purchaseOrderReceiving.ShowByHomeCurrency!=null&&((bool)purchaseOrderReceiving.ShowByHomeCurrency)==true)
        {
          if(Price!=null)
            price = (decimal)Price;

          foreignCurrencyPrice = price*conversionValue;

          ForeignCurrencyPrice = foreignCurrencyPrice;
        }
        else
        {
          // Otherwise ForeignCurrencyPrice is the input and Price is derived by division: 10 with
          // ConversionValue 2 gives Price 5. A conversion value of 0 skips the division, so Price
          // is written as 0 instead of a DivideByZeroException being thrown.
          if(ForeignCurrencyPrice!=null)
            foreignCurrencyPrice = (decimal)ForeignCurrencyPrice;

          if(conversionValue!=0)
            price = foreignCurrencyPrice/conversionValue;

          Price = price;
        }

        // Both extended amounts use the same multiplier and unit: quantity 10, VendorUnit 1, Price
        // 5 and ForeignCurrencyPrice 10 give 50 and 100. These pre-tax values are the base for
        // every tax below.
        decimal extendedAmount = quantityForExtendedAmount*price*vendorUnit;
        decimal foreignCurrencyExtendedAmount = quantityForExtendedAmount*foreignCurrencyPrice*vendorUnit;

        if(Taxable!=null&&((bool)Taxable)==true)
        {
          // Header rates are percentages, and a null rate counts as 0 and gives a zero tax.
          // taxRate pairs with SalesTax1Rate, taxRate1 with SalesTax2Rate, and so on down to
          // taxRate3 with SalesTax4Rate.
          decimal taxRate = 0;

          if(purchaseOrderReceiving.SalesTax1Rate!=null)
            taxRate = (decimal)purchaseOrderReceiving.SalesTax1Rate;

          decimal taxRate1 = 0;

          if(purchaseOrderReceiving.SalesTax2Rate!=null)
            taxRate1 = (decimal)purchaseOrderReceiving.SalesTax2Rate;

          decimal taxRate2 = 0;

          if(purchaseOrderReceiving.SalesTax3Rate!=null)
            taxRate2 = (decimal)purchaseOrderReceiving.SalesTax3Rate;

          decimal taxRate3 = 0;

          if(purchaseOrderReceiving.SalesTax4Rate!=null)
            taxRate3 = (decimal)purchaseOrderReceiving.SalesTax4Rate;

          decimal taxableAmountAccumulated = 0;

          // The first tax is always a plain percentage of the pre-tax extended amount, whatever
          // the billing address holds: 50 at 8 percent gives 4. It then goes into the running
          // total that later taxes may build on.
          taxAmount = extendedAmount*(taxRate/cPercentage);

          if(roundTaxableAmounts==true)
            taxAmount = Math.Round( taxAmount, decimalDigits );

          taxableAmountAccumulated += taxAmount;

          // Without a billing address only the first tax applies, and the other three stay 0. Each
          // later tax also needs its own type on the address: SalesTax2Rate is governed by
          // SalesTaxType1, SalesTax3Rate by SalesTaxType2 and SalesTax4Rate by SalesTaxType3. A
          // null type leaves that tax at 0.
          if(purchaseOrderReceiving.BillingAddress!=null)
          {
            if(purchaseOrderReceiving.BillingAddress.SalesTaxType1!=null)
            {
              // A type whose Code is "001" taxes the pre-tax amount only. Any other code taxes the
              // pre-tax amount plus every tax accumulated so far. Example with extended 50, first
              // tax 4 and SalesTax2Rate 5: code "001" gives 2.50, and any other code gives (50 +
              // 4) × 0.05 = 2.70.
              if(purchaseOrderReceiving.BillingAddress.SalesTaxType1.Code=="001")
                taxAmount1 += extendedAmount*(taxRate1/cPercentage);
              else
                taxAmount1 += (extendedAmount+taxableAmountAccumulated)*(taxRate1/cPercentage);

              if(roundTaxableAmounts==true)
                taxAmount1 = Math.Round( taxAmount1, decimalDigits );

              // The running total receives the value after any rounding, so it always equals the
              // sum of the taxes that will be stored, and the next tax built on it sees exactly
              // what is saved.
              taxableAmountAccumulated += taxAmount1;
            }

            if(purchaseOrderReceiving.BillingAddress.SalesTaxType2!=null)
            {
              // The third tax follows the same rule. If SalesTaxType2 also had a code other than
              // "001" at 10 percent, it would see 50 + 4 + 2.70 = 56.70 and give 5.67.
              if(purchaseOrderReceiving.BillingAddress.SalesTaxType2.Code=="001")
                taxAmount2 += extendedAmount*(taxRate2/cPercentage);
              else
                taxAmount2 += (extendedAmount+taxableAmountAccumulated)*(taxRate2/cPercentage);

              if(roundTaxableAmounts==true)
                taxAmount2 = Math.Round( taxAmount2, decimalDigits );

              taxableAmountAccumulated += taxAmount2;
            }

            if(purchaseOrderReceiving.BillingAddress.SalesTaxType3!=null)
            {
              if(purchaseOrderReceiving.BillingAddress.SalesTaxType3.Code=="001")
                taxAmount3 += extendedAmount*(taxRate3/cPercentage);
              else
                taxAmount3 += (extendedAmount+taxableAmountAccumulated)*(taxRate3/cPercentage);

              if(roundTaxableAmounts==true)
                taxAmount3 = Math.Round( taxAmount3, decimalDigits );

              taxableAmountAccumulated += taxAmount3;
            }
          }

          // The total is a sum of taxes already rounded to the same digits, so this rounding
          // leaves it unchanged. It is then added to the extended amount; with only the first two
          // taxes above, 50 + 4 + 2.70 = 56.70.
          if(roundTaxableAmounts==true)
            taxableAmountAccumulated = Math.Round( taxableAmountAccumulated, decimalDigits );

          extendedAmount += taxableAmountAccumulated;

          // The foreign pass repeats the home pass step for step on the foreign extended amount,
          // with the same rates, types and rounding. It computes its taxes afresh rather than
          // converting the home ones, so each currency's taxes are rounded on their own.
          decimal foreignCurrencyTaxableAmountAccumulated = 0;

          // Here taxableAmount holds the foreign first tax: 100 at 8 percent gives 8. A second tax
          // at 5 percent under a code other than "001" then gives (100 + 8) × 0.05 = 5.40.
          taxableAmount = foreignCurrencyExtendedAmount*(taxRate/cPercentage);

          if(roundTaxableAmounts==true)
            taxableAmount = Math.Round( taxableAmount, decimalDigits );

          foreignCurrencyTaxableAmountAccumulated += taxableAmount;

          if(purchaseOrderReceiving.BillingAddress!=null)
          {
            if(purchaseOrderReceiving.BillingAddress.SalesTaxType1!=null)
            {
              if(purchaseOrderReceiving.BillingAddress.SalesTaxType1.Code=="001")
                taxableAmount1 += foreignCurrencyExtendedAmount*(taxRate1/cPercentage);
              else
                taxableAmount1 += (foreignCurrencyExtendedAmount+foreignCurrencyTaxableAmountAccumulated)*(taxRate1/cPercentage);

              if(roundTaxableAmounts==true)
                taxableAmount1 = Math.Round( taxableAmount1, decimalDigits );

              foreignCurrencyTaxableAmountAccumulated += taxableAmount1;
            }

            if(purchaseOrderReceiving.BillingAddress.SalesTaxType2!=null)
            {
              if(purchaseOrderReceiving.BillingAddress.SalesTaxType2.Code=="001")
                taxableAmount2 += foreignCurrencyExtendedAmount*(taxRate2/cPercentage);
              else
                taxableAmount2 += (foreignCurrencyExtendedAmount+foreignCurrencyTaxableAmountAccumulated)*(taxRate2/cPercentage);

              if(roundTaxableAmounts==true)
                taxableAmount2 = Math.Round( taxableAmount2, decimalDigits );

              foreignCurrencyTaxableAmountAccumulated += taxableAmount2;
            }

            if(purchaseOrderReceiving.BillingAddress.SalesTaxType3!=null)
            {
              if(purchaseOrderReceiving.BillingAddress.SalesTaxType3.Code=="001")
                taxableAmount3 += foreignCurrencyExtendedAmount*(taxRate3/cPercentage);
              else
                taxableAmount3 += (foreignCurrencyExtendedAmount+foreignCurrencyTaxableAmountAccumulated)*(taxRate3/cPercentage);

              if(roundTaxableAmounts==true)
                taxableAmount3 = Math.Round( taxableAmount3, decimalDigits );

              foreignCurrencyTaxableAmountAccumulated += taxableAmount3;
            }
          }

          if(roundTaxableAmounts==true)
            foreignCurrencyTaxableAmountAccumulated = Math.Round( foreignCurrencyTaxableAmountAccumulated, decimalDigits );

          // The foreign extended amount now includes its taxes: 100 + 8 + 5.40 = 113.40 in the
          // running example.
          foreignCurrencyExtendedAmount += foreignCurrencyTaxableAmountAccumulated;
        }

        // The miscellaneous charges are read after the taxes, nulls count as 0, and
        // miscellaneousAmount through miscellaneousAmount2 hold MiscellaneousAmount1 through
        // MiscellaneousAmount3. With charges 1, 2 and null the total is 3, and the home extended
        // amount becomes 56.70 + 3 = 59.70.
        decimal miscellaneousAmount = 0;

        if(MiscellaneousAmount1!=null)
          miscellaneousAmount = (decimal)MiscellaneousAmount1;

        decimal miscellaneousAmount1 = 0;

        if(MiscellaneousAmount2!=null)
          miscellaneousAmount1 = (decimal)MiscellaneousAmount2;

        decimal miscellaneousAmount2 = 0;

        if(MiscellaneousAmount3!=null)
          miscellaneousAmount2 = (decimal)MiscellaneousAmount3;

        decimal totalMiscellaneousAmount = miscellaneousAmount+miscellaneousAmount1+miscellaneousAmount2;

        extendedAmount += totalMiscellaneousAmount;

        // The foreign charges are taken as entered in their own fields and summed the same way.
        // They are never computed from the home charges through the conversion value.
        decimal foreignCurrencyMiscellaneousAmount = 0;

        if(ForeignCurrencyMiscellaneousAmount1!=null)
          foreignCurrencyMiscellaneousAmount = (decimal)ForeignCurrencyMiscellaneousAmount1;

        decimal foreignCurrencyMiscellaneousAmount1 = 0;

        if(ForeignCurrencyMiscellaneousAmount2!=null)
          foreignCurrencyMiscellaneousAmount1 = (decimal)ForeignCurrencyMiscellaneousAmount2;

        decimal foreignCurrencyMiscellaneousAmount2 = 0;

        if(ForeignCurrencyMiscellaneousAmount3!=null)
          foreignCurrencyMiscellaneousAmount2 = (decimal)ForeignCurrencyMiscellaneousAmount3;

        decimal foreignCurrencyTotalMiscellaneousAmount = foreignCurrencyMiscellaneousAmount+foreignCurrencyMiscellaneousAmount1+foreignCurrencyMiscellaneousAmount2;

        foreignCurrencyExtendedAmount += foreignCurrencyTotalMiscellaneousAmount;

        // All results are written only at the end, through the public setters, so each raises
        // change notifications only when its value differs. Every field is assigned even when
        // taxes were skipped, which leaves zeros rather than earlier values.
        TotalMiscellaneousAmount = totalMiscellaneousAmount;
        SalesTax1Amount = taxAmount;
        SalesTax2Amount = taxAmount1;
        SalesTax3Amount = taxAmount2;
        SalesTax4Amount = taxAmount3;
        ExtendedAmount = extendedAmount;

        ForeignCurrencyTotalMiscellaneousAmount = foreignCurrencyTotalMiscellaneousAmount;
        ForeignCurrencySalesTax1Amount = taxableAmount;
        ForeignCurrencySalesTax2Amount = taxableAmount1;
        ForeignCurrencySalesTax3Amount = taxableAmount2;
        ForeignCurrencySalesTax4Amount = taxableAmount3;
        ForeignCurrencyExtendedAmount = foreignCurrencyExtendedAmount;
      }
      else
      {
        // Without a header every computed amount is cleared to null, totals included. Price,
        // ForeignCurrencyPrice and the entered miscellaneous amounts are untouched, so a later
        // call with a header recomputes from them.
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

    #endregion

    #region "Additional SubCollections"

    /// <summary>
    /// Replacing the working list also discards the deleted list: a non-null list comes with a
    /// fresh empty deleted list, and a null list sets the deleted list to null. After that, the
    /// add, replace and delete methods throw NullReferenceException. This setter raises no change
    /// notification.
    /// </summary>
    public ObservableCollection<PurchaseOrderReceivingLineRequirement> PurchaseOrderReceivingLineRequirementList
    {
      get { return _purchaseOrderReceivingLineRequirementList; }
      set
      {
        _purchaseOrderReceivingLineRequirementList = value;

        if(_purchaseOrderReceivingLineRequirementList!=null)
          _deletedPurchaseOrderReceivingLineRequirementList = new ObservableCollection<PurchaseOrderReceivingLineRequirement>();
        else
          _deletedPurchaseOrderReceivingLineRequirementList = null;
      }
    }

    /// <summary>
    /// Read-only. Only the working-list setter replaces it, and only
    /// DeletePurchaseOrderReceivingLineRequirementList adds to it.
    /// </summary>
    public ObservableCollection<PurchaseOrderReceivingLineRequirement> DeletedPurchaseOrderReceivingLineRequirementList
    {
      get { return _deletedPurchaseOrderReceivingLineRequirementList; }
    }

    /// <summary>
    /// Appends to the working list only, without touching the EntitySet. ObservableCollection does
    /// not check for duplicates, so the same entry can be added twice.
    /// </summary>
    public void AddPurchaseOrderReceivingLineRequirementList( PurchaseOrderReceivingLineRequirement purchaseOrderReceivingLineRequirement)
    {
      PurchaseOrderReceivingLineRequirementList.Add( purchaseOrderReceivingLineRequirement );
    }

    /// <summary>
    /// Swaps one entry for another at the same position, so list order and any bound view stay
    /// stable. The old entry must be in the list; otherwise IndexOf returns -1 and RemoveAt(-1)
    /// throws ArgumentOutOfRangeException. IndexOf matches by Equals, so the first equal entry is
    /// the one replaced.
    /// </summary>
    public void ReplacePurchaseOrderReceivingLineRequirement( PurchaseOrderReceivingLineRequirement oldPurchaseOrderReceivingLineRequirement, PurchaseOrderReceivingLineRequirement newPurchaseOrderReceivingLineRequirement)
    {
      int index = PurchaseOrderReceivingLineRequirementList.IndexOf( oldPurchaseOrderReceivingLineRequirement );

      PurchaseOrderReceivingLineRequirementList.RemoveAt( index );

      // Si es NUEVO debe removerse del EntitySet para que NO se agregue solo
      // No necesita removerse de la lista, ya que fue removida ARRIBA mediante RemoveAt
      if( oldPurchaseOrderReceivingLineRequirement.Id == 0 )
      {
        if( PurchaseOrderReceivingLineRequirements != null )
          PurchaseOrderReceivingLineRequirements.Remove( oldPurchaseOrderReceivingLineRequirement );
      }

      // A saved old entry, whose Id is not 0, stays in the EntitySet and is not put on the deleted
      // list. The replacement goes into the working list only.
      PurchaseOrderReceivingLineRequirementList.Insert( index, newPurchaseOrderReceivingLineRequirement );
    }

    /// <summary>
    /// Records the entry as deleted before removing it from the working list, so it lands in the
    /// deleted list even when it was not in the working list, where Remove just returns false. A
    /// saved entry, whose Id is not 0, is left in the EntitySet; for it, this method only adds it
    /// to the deleted list.
    /// </summary>
    public void DeletePurchaseOrderReceivingLineRequirementList( PurchaseOrderReceivingLineRequirement purchaseOrderReceivingLineRequirement)
    {
      DeletedPurchaseOrderReceivingLineRequirementList.Add( purchaseOrderReceivingLineRequirement );
      PurchaseOrderReceivingLineRequirementList.Remove( purchaseOrderReceivingLineRequirement );

      // Si es NUEVO debe removerse del EntitySet para que NO se agregue solo
      if( purchaseOrderReceivingLineRequirement.Id == 0 )
      {
        if( PurchaseOrderReceivingLineRequirements != null )
          PurchaseOrderReceivingLineRequirements.Remove( purchaseOrderReceivingLineRequirement );
      }
    }

    #endregion
  }
}
