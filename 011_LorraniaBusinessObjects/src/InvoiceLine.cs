/*
 * Maps one row of dbo.InvoiceLine to an object that LINQ to SQL can load, track and save, and adds
 * in-memory helpers for editing the line's kits and serial numbers. Each column setter raises
 * PropertyChanging before a real change and PropertyChanged after it, which is how a DataContext
 * learns that the row is dirty. Each foreign-key column is paired with an EntityRef whose setter
 * keeps the key, the reference and the parent's child collection in step, and once that reference
 * is in use the key setter refuses direct changes. Child EntitySets set each child's
 * back-reference through attach and detach callbacks.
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
  /// Bound to the dbo.InvoiceLine table. Every column below uses UpdateCheck.Never, so optimistic
  /// concurrency on update and delete rests only on the LastAccess row version, and other columns
  /// are never compared against their original values.
  /// </summary>
  [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.InvoiceLine")]
  public class InvoiceLine : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
  {
    
    /// <summary>
    /// One shared instance with an empty property name is passed on every PropertyChanging raise,
    /// so no allocation happens per change. Listeners learn only that something on this line is
    /// about to change, not which property.
    /// </summary>
    private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
    
    /// <summary>
    /// Identity key. It stays 0 on a new line until an insert succeeds and AutoSync.OnInsert copies
    /// the database value back into it.
    /// </summary>
    private int _InvoiceLinePK;
    
    /// <summary>
    /// The nullable key fields are written in two ways. Their public setters refuse changes once
    /// the matching reference is loaded. The association setters write these fields directly, which
    /// bypasses that guard and raises no notification for the key itself.
    /// </summary>
    private System.Nullable<int> _GeneralLedgerFK;
    
    private System.Nullable<int> _InvoiceFK;
    
    private System.Nullable<int> _InvoiceLineItemTypeFK;
    
    private System.Nullable<int> _ItemFK;
    
    private System.Nullable<int> _HardwareCertificationFK;
    
    private System.Nullable<int> _MaterialCertificationFK;
    
    private System.Nullable<int> _OutsideProcessingCertificationFK;
    
    private System.Nullable<int> _QuoteFK;
    
    private System.Nullable<int> _UnitOfMeasureSetFK;
    
    private System.Nullable<int> _ShippingAddressFK;
    
    private System.Nullable<int> _SalesOrderLineLotFK;
    
    private System.Nullable<int> _JobNumber;
    
    private System.Nullable<int> _LineReferenceNumber;
    
    private System.Nullable<int> _Priority;
    
    private System.Nullable<int> _SalesOrderLineReferenceNumber;
    
    private System.Nullable<bool> _LotPrice;
    
    private System.Nullable<bool> _CertificationOfPerformanceRequired;
    
    private System.Nullable<bool> _HardwareApprovedSupplierRequired;
    
    private System.Nullable<bool> _MaterialApprovedSupplierRequired;
    
    private System.Nullable<bool> _NonCommissionable;
    
    private System.Nullable<bool> _OutsideProcessingApprovedSupplierRequired;
    
    private System.Nullable<bool> _RequiresSource;
    
    private System.Nullable<System.DateTime> _CreateDate;
    
    private System.Nullable<System.DateTime> _DueDate;
    
    private System.Nullable<System.DateTime> _PromiseDate;
    
    private System.Nullable<decimal> _StockLength;
    
    private System.Nullable<decimal> _StockWidth;
    
    private System.Nullable<decimal> _PieceWeight;
    
    private System.Nullable<decimal> _VendorUnit;
    
    /// <summary>
    /// Quantity, VendorUnit and Price are the three factors of CalculateExtendedAmount. A null in
    /// any of them counts as zero there.
    /// </summary>
    private System.Nullable<decimal> _Quantity;
    
    /// <summary>
    /// Holds the last result of CalculateExtendedAmount unless something sets it directly. Nothing
    /// in this class recalculates it when Quantity, VendorUnit or Price changes.
    /// </summary>
    private System.Nullable<decimal> _ExtendedAmount;
    
    private System.Nullable<decimal> _ForeignCurrencyPrice;
    
    private System.Nullable<decimal> _Cost;
    
    private System.Nullable<decimal> _MarkupPercentage;
    
    private System.Nullable<decimal> _MSRP;
    
    private System.Nullable<decimal> _Price;
    
    private System.Nullable<bool> _Taxable;
    
    private System.Nullable<decimal> _QuantityOrdered;
    
    private string _Revision;
    
    private string _CreditNumber;
    
    private string _PurchaseOrderNumber;
    
    private string _RMANumber;
    
    private string _RMAReturnNumber;
    
    private string _MemoInvoiceNumber;
    
    private string _ShippingAddressName;
    
    private string _PartNumber;
    
    private string _ShippingAddress1;
    
    private string _ShippingAddress2;
    
    private string _ShippingAddressAlt;
    
    private string _ShippingAddressCity;
    
    private string _ShippingAddressZipCode;
    
    private string _SalesTax1Name;
    
    private System.Nullable<decimal> _SalesTax1Rate;
    
    private string _SalesTaxType1Description;
    
    private string _SalesTax2Name;
    
    private System.Nullable<decimal> _SalesTax2Rate;
    
    private string _SalesTaxType2Description;
    
    private string _SalesTax3Name;
    
    private System.Nullable<decimal> _SalesTax3Rate;
    
    private string _SalesTaxType3Description;
    
    private string _SalesTax4Name;
    
    private System.Nullable<decimal> _SalesTax4Rate;
    
    private string _SalesTaxType4Description;
    
    private string _CustomDescription;
    
    private string _Notes;
    
    private string _ShippingNotes;
    
    /// <summary>
    /// Row version filled in by the database. LINQ to SQL compares it on update and delete to
    /// detect a concurrent change.
    /// </summary>
    private Binary _LastAccess;
    
    /// <summary>
    /// Child rows whose InvoiceLineFK points at this line. The constructor creates each set with
    /// callbacks that keep the child's back-reference set.
    /// </summary>
    private EntitySet<ItemSerialNumber> _ItemSerialNumbers;
    
    private EntitySet<Kit> _Kits;
    
    private EntitySet<ManifestLine> _ManifestLines;
    
    /// <summary>
    /// Parent references. Each one stays unloaded and unassigned until it is read from the database
    /// or set through its property. After that, the matching key setter throws on any change.
    /// </summary>
    private EntityRef<Address> _Address;
    
    private EntityRef<CertificationType> _CertificationType;
    
    /// <summary>
    /// The three CertificationType references differ only in their key column and in which of the
    /// parent's collections they join: InvoiceLines, InvoiceLines1 or InvoiceLines2.
    /// </summary>
    private EntityRef<CertificationType> _CertificationType1;
    
    private EntityRef<CertificationType> _CertificationType2;
    
    private EntityRef<GeneralLedgerAccount> _GeneralLedgerAccount;
    
    private EntityRef<Invoice> _Invoice;
    
    private EntityRef<InvoiceLineItemType> _InvoiceLineItemType;
    
    private EntityRef<Item> _Item;
    
    private EntityRef<Quote> _Quote;
    
    private EntityRef<SalesOrderLineLot> _SalesOrderLineLot;
    
    private EntityRef<UnitOfMeasureSet> _UnitOfMeasureSet;
    
    #region BusinessEntity Functions (Added)
    
    /// <summary>
    /// Working lists for editing kits alongside the mapped Kits EntitySet. Nothing in this class
    /// copies items between these lists and Kits.
    /// </summary>
    ObservableCollection<Kit> _kitList = new ObservableCollection<Kit>();
    /// <summary>
    /// Holds kits passed to DeleteKit, so that later code can act on them. It starts empty and is
    /// replaced whenever KitList is reassigned.
    /// </summary>
    ObservableCollection<Kit> _deletedKitList = new ObservableCollection<Kit>();

    /// <summary>
    /// Working list and pending-deletion list for serial numbers. They follow the same rules as the
    /// kit lists and are likewise not tied to the ItemSerialNumbers EntitySet.
    /// </summary>
    ObservableCollection<ItemSerialNumber> _itemSerialNumberList = new ObservableCollection<ItemSerialNumber>();
    ObservableCollection<ItemSerialNumber> _deletedItemSerialNumberList = new ObservableCollection<ItemSerialNumber>();


		private System.Nullable<int> _AlternativeUnitOfMeasureSetFK;
		private EntityRef<UnitOfMeasureSet> _UnitOfMeasureSet1;

		[Column(Storage = "_AlternativeUnitOfMeasureSetFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public System.Nullable<int> AlternativeUnitOfMeasureSetFK
		{
			get { return this._AlternativeUnitOfMeasureSetFK; }
			set { if (this._AlternativeUnitOfMeasureSetFK != value) { if (this._UnitOfMeasureSet1.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); this.SendPropertyChanging(); this._AlternativeUnitOfMeasureSetFK = value; this.SendPropertyChanged("AlternativeUnitOfMeasureSetFK"); } }
		}

		[Association(Name = "UnitOfMeasureSet_InvoiceLine_UnitOfMeasureSet1", Storage = "_UnitOfMeasureSet1", ThisKey = "AlternativeUnitOfMeasureSetFK", OtherKey = "UnitOfMeasureSetPK", IsForeignKey = true)]
		public UnitOfMeasureSet UnitOfMeasureSet1
		{
			get { return this._UnitOfMeasureSet1.Entity; }
			set
			{
				if (this._UnitOfMeasureSet1.Entity != value || this._UnitOfMeasureSet1.HasLoadedOrAssignedValue == false)
				{
					this.SendPropertyChanging();
					this._UnitOfMeasureSet1.Entity = value;
					this._AlternativeUnitOfMeasureSetFK = value != null ? value.UnitOfMeasureSetPK : default(System.Nullable<int>);
					this.SendPropertyChanged("UnitOfMeasureSet1");
				}
			}
		}

		private System.Nullable<decimal> _AlternativeQuantity;

		[Column(Storage = "_AlternativeQuantity", DbType = "Decimal(15,3)", UpdateCheck = UpdateCheck.Never)]
		public System.Nullable<decimal> AlternativeQuantity
		{
			get { return this._AlternativeQuantity; }
			set { if (this._AlternativeQuantity != value) { this.SendPropertyChanging(); this._AlternativeQuantity = value; this.SendPropertyChanged("AlternativeQuantity"); } }
		}

		private System.Nullable<decimal> _AlternativePrice;

		[Column(Storage = "_AlternativePrice", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public System.Nullable<decimal> AlternativePrice
		{
			get { return this._AlternativePrice; }
			set { if (this._AlternativePrice != value) { this.SendPropertyChanging(); this._AlternativePrice = value; this.SendPropertyChanged("AlternativePrice"); } }
		}

		public UnitOfMeasureSet MainUnitOfMeasureSet
		{
			get { return this.UnitOfMeasureSet; }
			set { this.UnitOfMeasureSet = value; }
		}
    /// <summary>
    /// Exposes the identity key through the base type's Id. Setting it goes through InvoiceLinePK,
    /// so it raises the same change notifications.
    /// </summary>
    public override int Id
    {
      get
      {
        return this.InvoiceLinePK;
      }
      set
      {
        this.InvoiceLinePK = value;
      }
    }

    /// <summary>
    /// Alias for Address, whose association is keyed by ShippingAddressFK. Setting it runs the full
    /// Address setter, which also updates the address's InvoiceLines collection and the key.
    /// </summary>
    public Address ShippingAddress
    {
      get
      {
        return this.Address;
      }
      set
      {
        this.Address = value;
      }
    }

    /// <summary>
    /// HardwareCertification, MaterialCertification and OutsideProcessingCertification map to
    /// CertificationType, CertificationType1 and CertificationType2 in that order. This order
    /// matches the key column each association names in ThisKey.
    /// </summary>
    public CertificationType HardwareCertification
    {
      get
      {
        return this.CertificationType;
      }
      set
      {
        this.CertificationType = value;
      }
    }

    public CertificationType MaterialCertification
    {
      get
      {
        return this.CertificationType1;
      }
      set
      {
        this.CertificationType1 = value;
      }
    }

    public CertificationType OutsideProcessingCertification
    {
      get
      {
        return this.CertificationType2;
      }
      set
      {
        this.CertificationType2 = value;
      }
    }

    /// <summary>
    /// Assigning a new list discards all pending deletions by starting a fresh deleted list, so
    /// callers must read DeletedKitList before replacing KitList. Assigning null also sets the
    /// deleted list to null, and DeleteKit then throws NullReferenceException.
    /// </summary>
    public ObservableCollection<Lorrania.BusinessObjects.Kit> KitList
    {
      get
      {
        return this._kitList;
      }
      set
      {
        this._kitList = value;
        if (this._kitList != null)
          this._deletedKitList = new ObservableCollection<Kit>();
        else
          this._deletedKitList = null;
      }
    }

    /// <summary>
    /// Read-only from outside. Only DeleteKit adds to it, and only the KitList setter replaces it.
    /// </summary>
    public ObservableCollection<Kit> DeletedKitList
    {
      get
      {
        return this._deletedKitList;
      }
    }

    /// <summary>
    /// Appends without checking for duplicates, so the same kit can appear in the list more than
    /// once. The kit is not added to the mapped Kits EntitySet and gets no back-reference from
    /// here.
    /// </summary>
    public void AddKit(Kit kit)
    {
      this.KitList.Add(kit);
    }

    /// <summary>
    /// Puts newKit at the position oldKit held, so the list order is kept. If oldKit is not in the
    /// list, IndexOf returns -1 and RemoveAt throws ArgumentOutOfRangeException before anything
    /// changes. The replaced kit is not added to DeletedKitList.
    /// </summary>
    public void ReplaceKit(Kit oldKit, Kit newKit)
    {
      Int32 index = this.KitList.IndexOf(oldKit);

      this.KitList.RemoveAt(index);

      if (oldKit.Id == 0)
        if (this.KitList != null)
          this.KitList.Remove(oldKit);

      this.KitList.Insert(index, newKit);
    }

    /// <summary>
    /// Records the kit for deletion before taking it out of KitList. The kit is added to
    /// DeletedKitList even if it was never in KitList; in that case Remove simply returns false.
    /// Remove drops only the first matching entry.
    /// </summary>
    public void DeleteKit(Kit kit)
    {
      this.DeletedKitList.Add(kit);

      this.KitList.Remove(kit);

      if (kit.Id == 0)
        if (this.KitList != null)
          this.KitList.Remove(kit);
    }


    /// <summary>
    /// Same rules as KitList: replacing the list starts a new empty deleted list and discards
    /// earlier pending deletions, and assigning null sets both lists to null.
    /// </summary>
    public ObservableCollection<Lorrania.BusinessObjects.ItemSerialNumber> ItemSerialNumberList
    {
      get
      {
        return this._itemSerialNumberList;
      }
      set
      {
        this._itemSerialNumberList = value;
        if (this._itemSerialNumberList != null)
          this._deletedItemSerialNumberList = new ObservableCollection<ItemSerialNumber>();
        else
          this._deletedItemSerialNumberList = null;
      }
    }

    /// <summary>
    /// Filled only by DeleteItemSerialNumber and reset only by the ItemSerialNumberList setter.
    /// </summary>
    public ObservableCollection<ItemSerialNumber> DeletedItemSerialNumberList
    {
      get
      {
        return this._deletedItemSerialNumberList;
      }
    }

    /// <summary>
    /// Adds to the working list only. Duplicates are allowed, and the mapped ItemSerialNumbers set
    /// is not touched.
    /// </summary>
    public void AddItemSerialNumber(ItemSerialNumber itemSerialNumber)
    {
      this.ItemSerialNumberList.Add(itemSerialNumber);
    }

    /// <summary>
    /// Keeps the old entry's position for the new one. A missing old entry makes IndexOf return -1,
    /// and RemoveAt then throws ArgumentOutOfRangeException with the list unchanged. The replaced
    /// entry is not recorded as deleted.
    /// </summary>
    public void ReplaceItemSerialNumber(ItemSerialNumber oldItemSerialNumber, ItemSerialNumber newItemSerialNumber)
    {
      Int32 index = this.ItemSerialNumberList.IndexOf(oldItemSerialNumber);

      this.ItemSerialNumberList.RemoveAt(index);

      if (oldItemSerialNumber.Id == 0)
        if (this.ItemSerialNumberList != null)
          this.ItemSerialNumberList.Remove(oldItemSerialNumber);

      this.ItemSerialNumberList.Insert(index, newItemSerialNumber);
    }

    /// <summary>
    /// Adds the entry to the pending-deletion list whether or not it is in the working list, then
    /// removes its first occurrence from the working list. This throws NullReferenceException if
    /// ItemSerialNumberList was set to null, because the deleted list is then null too.
    /// </summary>
    public void DeleteItemSerialNumber(ItemSerialNumber itemSerialNumber)
    {
      this.DeletedItemSerialNumberList.Add(itemSerialNumber);

      this.ItemSerialNumberList.Remove(itemSerialNumber);

      if (itemSerialNumber.Id == 0)
        if (this.ItemSerialNumberList != null)
          this.ItemSerialNumberList.Remove(itemSerialNumber);
    }

    /// <summary>
    /// Sets ExtendedAmount to Quantity times VendorUnit times Price, rounded to decimalDigits
    /// places. For example, Quantity 2, VendorUnit 1 and Price 1.0125 give 2.025. With two digits
    /// this rounds to 2.02, because Math.Round on decimal rounds a half to the even digit.
    /// </summary>
    public void CalculateExtendedAmount(Int32 decimalDigits)
    {
      // Each missing factor counts as zero. A line with no Quantity, no VendorUnit or no Price
      // therefore gets an ExtendedAmount of 0, not null.
      decimal quantity = 0;
      if (this.Quantity.HasValue) quantity = this.Quantity.Value;

      decimal vendorUnit = 0;
      if (this.VendorUnit.HasValue) vendorUnit = this.VendorUnit.Value;

      decimal price = 0;
      if (this.Price.HasValue) price = this.Price.Value;

      // Math.Round throws ArgumentOutOfRangeException when decimalDigits is below 0 or above 28,
      // and the product can overflow decimal with OverflowException. The result goes through the
      // ExtendedAmount setter, so notifications fire only when it differs from the stored value.
      // The column keeps five decimal places.
      this.ExtendedAmount = Math.Round(quantity * vendorUnit * price, decimalDigits);
    }
    #endregion
    
    /// <summary>
    /// Wires each EntitySet to its callbacks. Adding a child to Kits, ItemSerialNumbers or
    /// ManifestLines then points the child at this line, and removing it clears that pointer. Each
    /// EntityRef starts at default, neither loaded nor assigned, so the key setters accept values
    /// until a reference is used.
    /// </summary>
    public InvoiceLine()
    {
      this._ItemSerialNumbers = new EntitySet<ItemSerialNumber>(new Action<ItemSerialNumber>(this.attach_ItemSerialNumbers), new Action<ItemSerialNumber>(this.detach_ItemSerialNumbers));
      this._Kits = new EntitySet<Kit>(new Action<Kit>(this.attach_Kits), new Action<Kit>(this.detach_Kits));
      this._ManifestLines = new EntitySet<ManifestLine>(new Action<ManifestLine>(this.attach_ManifestLines), new Action<ManifestLine>(this.detach_ManifestLines));
      this._Address = default(EntityRef<Address>);
      this._CertificationType = default(EntityRef<CertificationType>);
      this._CertificationType1 = default(EntityRef<CertificationType>);
      this._CertificationType2 = default(EntityRef<CertificationType>);
      this._GeneralLedgerAccount = default(EntityRef<GeneralLedgerAccount>);
      this._Invoice = default(EntityRef<Invoice>);
      this._InvoiceLineItemType = default(EntityRef<InvoiceLineItemType>);
      this._Item = default(EntityRef<Item>);
      this._Quote = default(EntityRef<Quote>);
      this._SalesOrderLineLot = default(EntityRef<SalesOrderLineLot>);
      this._UnitOfMeasureSet = default(EntityRef<UnitOfMeasureSet>);
    }
    
    /// <summary>
    /// Identity primary key, read back after insert and never compared for concurrency. Like every
    /// column setter here, it does nothing when the value is unchanged. Otherwise it raises
    /// PropertyChanging before storing and PropertyChanged after, so a tracking DataContext
    /// captures the original value before it is overwritten.
    /// </summary>
    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InvoiceLinePK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
    public int InvoiceLinePK
    {
      get
      {
        return this._InvoiceLinePK;
      }
      set
      {
        if ((this._InvoiceLinePK != value))
        {
          this.SendPropertyChanging();
          this._InvoiceLinePK = value;
          this.SendPropertyChanged("InvoiceLinePK");
        }
      }
    }
    
    /// <summary>
    /// Once GeneralLedgerAccount has been loaded or assigned, even to null, this setter throws
    /// ForeignKeyReferenceAlreadyHasValueException for any different value. Change the account
    /// through the GeneralLedgerAccount property instead, which also updates this key.
    /// </summary>
    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GeneralLedgerFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
    public System.Nullable<int> GeneralLedgerFK
    {
      get
      {
        return this._GeneralLedgerFK;
      }
      set
      {
        // The comparison is lifted over Nullable: null against null counts as equal, and null
        // against any number counts as a change.
        if ((this._GeneralLedgerFK != value))
        {
          if (this._GeneralLedgerAccount.HasLoadedOrAssignedValue)
          {
            throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
          }
          this.SendPropertyChanging();
          this._GeneralLedgerFK = value;
          this.SendPropertyChanged("GeneralLedgerFK");
        }
      }
    }
    
    /// <summary>
    /// Same guard as GeneralLedgerFK, tied to the Invoice reference. After the invoice has been
    /// loaded or set, the line can move to another invoice only by setting Invoice.
    /// </summary>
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
    
    /// <summary>
    /// Guarded by the InvoiceLineItemType reference. Assign the type entity instead once that
    /// reference has been touched.
    /// </summary>
    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InvoiceLineItemTypeFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
    public System.Nullable<int> InvoiceLineItemTypeFK
    {
      get
      {
        return this._InvoiceLineItemTypeFK;
      }
      set
      {
        if ((this._InvoiceLineItemTypeFK != value))
        {
          if (this._InvoiceLineItemType.HasLoadedOrAssignedValue)
          {
            throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
          }
          this.SendPropertyChanging();
          this._InvoiceLineItemTypeFK = value;
          this.SendPropertyChanged("InvoiceLineItemTypeFK");
        }
      }
    }
    
    /// <summary>
    /// Guarded by the Item reference. Setting the same value again passes, because the check runs
    /// only when the value differs.
    /// </summary>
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
    
    /// <summary>
    /// Guarded by the CertificationType reference, which HardwareCertification aliases.
    /// </summary>
    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HardwareCertificationFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
    public System.Nullable<int> HardwareCertificationFK
    {
      get
      {
        return this._HardwareCertificationFK;
      }
      set
      {
        if ((this._HardwareCertificationFK != value))
        {
          if (this._CertificationType.HasLoadedOrAssignedValue)
          {
            throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
          }
          this.SendPropertyChanging();
          this._HardwareCertificationFK = value;
          this.SendPropertyChanged("HardwareCertificationFK");
        }
      }
    }
    
    /// <summary>
    /// Guarded by CertificationType1, the reference that MaterialCertification reads and writes.
    /// </summary>
    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MaterialCertificationFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
    public System.Nullable<int> MaterialCertificationFK
    {
      get
      {
        return this._MaterialCertificationFK;
      }
      set
      {
        if ((this._MaterialCertificationFK != value))
        {
          if (this._CertificationType1.HasLoadedOrAssignedValue)
          {
            throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
          }
          this.SendPropertyChanging();
          this._MaterialCertificationFK = value;
          this.SendPropertyChanged("MaterialCertificationFK");
        }
      }
    }
    
    /// <summary>
    /// Guarded by CertificationType2, the reference behind OutsideProcessingCertification.
    /// </summary>
    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OutsideProcessingCertificationFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
    public System.Nullable<int> OutsideProcessingCertificationFK
    {
      get
      {
        return this._OutsideProcessingCertificationFK;
      }
      set
      {
        if ((this._OutsideProcessingCertificationFK != value))
        {
          if (this._CertificationType2.HasLoadedOrAssignedValue)
          {
            throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
          }
          this.SendPropertyChanging();
          this._OutsideProcessingCertificationFK = value;
          this.SendPropertyChanged("OutsideProcessingCertificationFK");
        }
      }
    }
    
    /// <summary>
    /// Guarded by the Quote reference. Once a quote has been loaded or set, change it through
    /// Quote.
    /// </summary>
    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuoteFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
    public System.Nullable<int> QuoteFK
    {
      get
      {
        return this._QuoteFK;
      }
      set
      {
        if ((this._QuoteFK != value))
        {
          if (this._Quote.HasLoadedOrAssignedValue)
          {
            throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
          }
          this.SendPropertyChanging();
          this._QuoteFK = value;
          this.SendPropertyChanged("QuoteFK");
        }
      }
    }
    
    /// <summary>
    /// Guarded by the UnitOfMeasureSet reference.
    /// </summary>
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
    
    /// <summary>
    /// Guarded by the Address reference, not by the ShippingAddress text columns. Those columns are
    /// stored separately and nothing here fills them from the Address entity.
    /// </summary>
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
          if (this._Address.HasLoadedOrAssignedValue)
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
    /// Guarded by the SalesOrderLineLot reference. The database rule on that association can set
    /// this column to null when the lot row is deleted.
    /// </summary>
    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SalesOrderLineLotFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
    public System.Nullable<int> SalesOrderLineLotFK
    {
      get
      {
        return this._SalesOrderLineLotFK;
      }
      set
      {
        if ((this._SalesOrderLineLotFK != value))
        {
          if (this._SalesOrderLineLot.HasLoadedOrAssignedValue)
          {
            throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
          }
          this.SendPropertyChanging();
          this._SalesOrderLineLotFK = value;
          this.SendPropertyChanged("SalesOrderLineLotFK");
        }
      }
    }
    
    /// <summary>
    /// The columns from here on have no reference to guard. Their setters only compare, notify and
    /// store.
    /// </summary>
    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_JobNumber", DbType="Int", UpdateCheck=UpdateCheck.Never)]
    public System.Nullable<int> JobNumber
    {
      get
      {
        return this._JobNumber;
      }
      set
      {
        if ((this._JobNumber != value))
        {
          this.SendPropertyChanging();
          this._JobNumber = value;
          this.SendPropertyChanged("JobNumber");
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
    
    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Priority", DbType="Int", UpdateCheck=UpdateCheck.Never)]
    public System.Nullable<int> Priority
    {
      get
      {
        return this._Priority;
      }
      set
      {
        if ((this._Priority != value))
        {
          this.SendPropertyChanging();
          this._Priority = value;
          this.SendPropertyChanged("Priority");
        }
      }
    }
    
    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SalesOrderLineReferenceNumber", DbType="Int", UpdateCheck=UpdateCheck.Never)]
    public System.Nullable<int> SalesOrderLineReferenceNumber
    {
      get
      {
        return this._SalesOrderLineReferenceNumber;
      }
      set
      {
        if ((this._SalesOrderLineReferenceNumber != value))
        {
          this.SendPropertyChanging();
          this._SalesOrderLineReferenceNumber = value;
          this.SendPropertyChanged("SalesOrderLineReferenceNumber");
        }
      }
    }
    
    /// <summary>
    /// These nullable flags stay null until set. Null and false are distinct values to the setters,
    /// so changing null to false raises both notifications and marks the line changed.
    /// </summary>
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
    
    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CertificationOfPerformanceRequired", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
    public System.Nullable<bool> CertificationOfPerformanceRequired
    {
      get
      {
        return this._CertificationOfPerformanceRequired;
      }
      set
      {
        if ((this._CertificationOfPerformanceRequired != value))
        {
          this.SendPropertyChanging();
          this._CertificationOfPerformanceRequired = value;
          this.SendPropertyChanged("CertificationOfPerformanceRequired");
        }
      }
    }
    
    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HardwareApprovedSupplierRequired", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
    public System.Nullable<bool> HardwareApprovedSupplierRequired
    {
      get
      {
        return this._HardwareApprovedSupplierRequired;
      }
      set
      {
        if ((this._HardwareApprovedSupplierRequired != value))
        {
          this.SendPropertyChanging();
          this._HardwareApprovedSupplierRequired = value;
          this.SendPropertyChanged("HardwareApprovedSupplierRequired");
        }
      }
    }
    
    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MaterialApprovedSupplierRequired", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
    public System.Nullable<bool> MaterialApprovedSupplierRequired
    {
      get
      {
        return this._MaterialApprovedSupplierRequired;
      }
      set
      {
        if ((this._MaterialApprovedSupplierRequired != value))
        {
          this.SendPropertyChanging();
          this._MaterialApprovedSupplierRequired = value;
          this.SendPropertyChanged("MaterialApprovedSupplierRequired");
        }
      }
    }
    
    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NonCommissionable", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
    public System.Nullable<bool> NonCommissionable
    {
      get
      {
        return this._NonCommissionable;
      }
      set
      {
        if ((this._NonCommissionable != value))
        {
          this.SendPropertyChanging();
          this._NonCommissionable = value;
          this.SendPropertyChanged("NonCommissionable");
        }
      }
    }
    
    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OutsideProcessingApprovedSupplierRequired", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
    public System.Nullable<bool> OutsideProcessingApprovedSupplierRequired
    {
      get
      {
        return this._OutsideProcessingApprovedSupplierRequired;
      }
      set
      {
        if ((this._OutsideProcessingApprovedSupplierRequired != value))
        {
          this.SendPropertyChanging();
          this._OutsideProcessingApprovedSupplierRequired = value;
          this.SendPropertyChanged("OutsideProcessingApprovedSupplierRequired");
        }
      }
    }
    
    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RequiresSource", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
    public System.Nullable<bool> RequiresSource
    {
      get
      {
        return this._RequiresSource;
      }
      set
      {
        if ((this._RequiresSource != value))
        {
          this.SendPropertyChanging();
          this._RequiresSource = value;
          this.SendPropertyChanged("RequiresSource");
        }
      }
    }
    
    /// <summary>
    /// Stored as SQL DateTime, which has a narrower range than .NET DateTime, so DateTime.MinValue
    /// cannot be saved. A null value is written as NULL.
    /// </summary>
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
    
    /// <summary>
    /// Decimal(15,5) keeps up to ten digits before the point and five after. The property accepts
    /// any decimal, so range limits surface only when the row is written.
    /// </summary>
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
    /// Allows eight decimal places, more than the other quantities. It is the middle factor in
    /// CalculateExtendedAmount.
    /// </summary>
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
    /// First factor of CalculateExtendedAmount. Setting it does not refresh ExtendedAmount; the
    /// caller must run the calculation again.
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
    
    /// <summary>
    /// Decimal(17,5). CalculateExtendedAmount writes through this setter, so a recalculation marks
    /// the line changed only when the rounded result differs from the stored value.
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
    
    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Cost", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
    public System.Nullable<decimal> Cost
    {
      get
      {
        return this._Cost;
      }
      set
      {
        if ((this._Cost != value))
        {
          this.SendPropertyChanging();
          this._Cost = value;
          this.SendPropertyChanged("Cost");
        }
      }
    }
    
    /// <summary>
    /// Decimal(9,3) keeps six integer digits and three decimals. No code in this class reads it,
    /// and CalculateExtendedAmount ignores it.
    /// </summary>
    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MarkupPercentage", DbType="Decimal(9,3)", UpdateCheck=UpdateCheck.Never)]
    public System.Nullable<decimal> MarkupPercentage
    {
      get
      {
        return this._MarkupPercentage;
      }
      set
      {
        if ((this._MarkupPercentage != value))
        {
          this.SendPropertyChanging();
          this._MarkupPercentage = value;
          this.SendPropertyChanged("MarkupPercentage");
        }
      }
    }
    
    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MSRP", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
    public System.Nullable<decimal> MSRP
    {
      get
      {
        return this._MSRP;
      }
      set
      {
        if ((this._MSRP != value))
        {
          this.SendPropertyChanging();
          this._MSRP = value;
          this.SendPropertyChanged("MSRP");
        }
      }
    }
    
    /// <summary>
    /// Third factor of CalculateExtendedAmount. ForeignCurrencyPrice, Cost, MSRP and
    /// MarkupPercentage play no part in that calculation.
    /// </summary>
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
    /// Stored as a flag only. No code in this class reads it or the tax rate columns to compute an
    /// amount.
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
    /// Kept separately from Quantity and not used by CalculateExtendedAmount. Its column has the
    /// same scale as Quantity but more precision.
    /// </summary>
    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuantityOrdered", DbType="Decimal(18,5)", UpdateCheck=UpdateCheck.Never)]
    public System.Nullable<decimal> QuantityOrdered
    {
      get
      {
        return this._QuantityOrdered;
      }
      set
      {
        if ((this._QuantityOrdered != value))
        {
          this.SendPropertyChanging();
          this._QuantityOrdered = value;
          this.SendPropertyChanged("QuantityOrdered");
        }
      }
    }
    
    /// <summary>
    /// String setters compare by value, so assigning equal text raises nothing. Lengths such as
    /// NVarChar(20) belong to the column only; the setter does not check them.
    /// </summary>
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
    
    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreditNumber", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
    public string CreditNumber
    {
      get
      {
        return this._CreditNumber;
      }
      set
      {
        if ((this._CreditNumber != value))
        {
          this.SendPropertyChanging();
          this._CreditNumber = value;
          this.SendPropertyChanged("CreditNumber");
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
    
    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RMANumber", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
    public string RMANumber
    {
      get
      {
        return this._RMANumber;
      }
      set
      {
        if ((this._RMANumber != value))
        {
          this.SendPropertyChanging();
          this._RMANumber = value;
          this.SendPropertyChanged("RMANumber");
        }
      }
    }
    
    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RMAReturnNumber", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
    public string RMAReturnNumber
    {
      get
      {
        return this._RMAReturnNumber;
      }
      set
      {
        if ((this._RMAReturnNumber != value))
        {
          this.SendPropertyChanging();
          this._RMAReturnNumber = value;
          this.SendPropertyChanged("RMAReturnNumber");
        }
      }
    }
    
    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MemoInvoiceNumber", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
    public string MemoInvoiceNumber
    {
      get
      {
        return this._MemoInvoiceNumber;
      }
      set
      {
        if ((this._MemoInvoiceNumber != value))
        {
          this.SendPropertyChanging();
          this._MemoInvoiceNumber = value;
          this.SendPropertyChanged("MemoInvoiceNumber");
        }
      }
    }
    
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
    
    /// <summary>
    /// The only text column declared NOT NULL, with CanBeNull=false. The setter still accepts null,
    /// and the database turns away a null part number when the row is written.
    /// </summary>
    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PartNumber", DbType="NVarChar(100) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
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
    
    /// <summary>
    /// The shipping address text lives on the line itself. Setting Address or ShippingAddressFK
    /// leaves these columns as they are.
    /// </summary>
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
    /// There are four parallel tax slots, each with a name, a Decimal(9,3) rate and a type
    /// description. This class stores them but computes no tax from them.
    /// </summary>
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
    /// NVarChar(MAX) columns have no practical length limit on the column side.
    /// </summary>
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
    /// Filled by the database and read back after every insert and update because of
    /// AutoSync.Always. IsVersion makes LINQ to SQL compare it when submitting updates and deletes,
    /// and it raises ChangeConflictException if another writer changed the row. Binary equality
    /// compares bytes.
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
    /// Assigning a collection replaces the contents of the existing EntitySet rather than the
    /// field. Children that leave it run detach_ItemSerialNumbers, and children that join it run
    /// attach_ItemSerialNumbers.
    /// </summary>
    [global::System.Data.Linq.Mapping.AssociationAttribute(Name="InvoiceLine_ItemSerialNumber", Storage="_ItemSerialNumbers", ThisKey="InvoiceLinePK", OtherKey="InvoiceLineFK")]
    public EntitySet<ItemSerialNumber> ItemSerialNumbers
    {
      get
      {
        return this._ItemSerialNumbers;
      }
      set
      {
        this._ItemSerialNumbers.Assign(value);
      }
    }
    
    /// <summary>
    /// This is the mapped kit collection. KitList and DeletedKitList do not change when it changes,
    /// and it does not change when they do.
    /// </summary>
    [global::System.Data.Linq.Mapping.AssociationAttribute(Name="InvoiceLine_Kit", Storage="_Kits", ThisKey="InvoiceLinePK", OtherKey="InvoiceLineFK")]
    public EntitySet<Kit> Kits
    {
      get
      {
        return this._Kits;
      }
      set
      {
        this._Kits.Assign(value);
      }
    }
    
    /// <summary>
    /// Manifest lines have no working list. Changes go straight through this EntitySet and its
    /// callbacks.
    /// </summary>
    [global::System.Data.Linq.Mapping.AssociationAttribute(Name="InvoiceLine_ManifestLine", Storage="_ManifestLines", ThisKey="InvoiceLinePK", OtherKey="InvoiceLineFK")]
    public EntitySet<ManifestLine> ManifestLines
    {
      get
      {
        return this._ManifestLines;
      }
      set
      {
        this._ManifestLines.Assign(value);
      }
    }
    
    /// <summary>
    /// The condition also passes when the new value equals the current one but the reference has
    /// never been loaded or assigned. A first assignment of null therefore still marks the
    /// reference assigned, and from then on ShippingAddressFK rejects direct changes.
    /// </summary>
    [global::System.Data.Linq.Mapping.AssociationAttribute(Name="Address_InvoiceLine", Storage="_Address", ThisKey="ShippingAddressFK", OtherKey="AddressPK", IsForeignKey=true)]
    public Address Address
    {
      get
      {
        return this._Address.Entity;
      }
      set
      {
        Address previousValue = this._Address.Entity;
        if (((previousValue != value) 
                    || (this._Address.HasLoadedOrAssignedValue == false)))
        {
          this.SendPropertyChanging();
          // The old address loses this line first. Because the entity is cleared before Remove, a
          // call back into this setter during the removal sees null and a loaded reference, and
          // returns without doing any work.
          if ((previousValue != null))
          {
            this._Address.Entity = null;
            previousValue.InvoiceLines.Remove(this);
          }
          this._Address.Entity = value;
          if ((value != null))
          {
            // The line is added after the entity is stored, so a call back from the address's
            // collection finds the same value and returns. The key is copied straight into the
            // field because the ShippingAddressFK setter would now throw.
            value.InvoiceLines.Add(this);
            this._ShippingAddressFK = value.AddressPK;
          }
          else
          {
            // Clearing the address clears the key as well. Only the Address notification is
            // raised; ShippingAddressFK gets none of its own.
            this._ShippingAddressFK = default(Nullable<int>);
          }
          this.SendPropertyChanged("Address");
        }
      }
    }
    
    /// <summary>
    /// Reached as HardwareCertification. It joins the parent's InvoiceLines collection and drives
    /// HardwareCertificationFK, using the same steps as Address.
    /// </summary>
    [global::System.Data.Linq.Mapping.AssociationAttribute(Name="CertificationType_InvoiceLine", Storage="_CertificationType", ThisKey="HardwareCertificationFK", OtherKey="CertificationTypePK", IsForeignKey=true)]
    public CertificationType CertificationType
    {
      get
      {
        return this._CertificationType.Entity;
      }
      set
      {
        CertificationType previousValue = this._CertificationType.Entity;
        if (((previousValue != value) 
                    || (this._CertificationType.HasLoadedOrAssignedValue == false)))
        {
          this.SendPropertyChanging();
          if ((previousValue != null))
          {
            this._CertificationType.Entity = null;
            previousValue.InvoiceLines.Remove(this);
          }
          this._CertificationType.Entity = value;
          if ((value != null))
          {
            value.InvoiceLines.Add(this);
            this._HardwareCertificationFK = value.CertificationTypePK;
          }
          else
          {
            this._HardwareCertificationFK = default(Nullable<int>);
          }
          this.SendPropertyChanged("CertificationType");
        }
      }
    }
    
    /// <summary>
    /// Reached as MaterialCertification. It uses the parent's InvoiceLines1 collection, so one
    /// certification type can hold this line in several roles without the roles mixing.
    /// </summary>
    [global::System.Data.Linq.Mapping.AssociationAttribute(Name="CertificationType_InvoiceLine1", Storage="_CertificationType1", ThisKey="MaterialCertificationFK", OtherKey="CertificationTypePK", IsForeignKey=true)]
    public CertificationType CertificationType1
    {
      get
      {
        return this._CertificationType1.Entity;
      }
      set
      {
        CertificationType previousValue = this._CertificationType1.Entity;
        if (((previousValue != value) 
                    || (this._CertificationType1.HasLoadedOrAssignedValue == false)))
        {
          this.SendPropertyChanging();
          if ((previousValue != null))
          {
            this._CertificationType1.Entity = null;
            previousValue.InvoiceLines1.Remove(this);
          }
          this._CertificationType1.Entity = value;
          if ((value != null))
          {
            value.InvoiceLines1.Add(this);
            this._MaterialCertificationFK = value.CertificationTypePK;
          }
          else
          {
            this._MaterialCertificationFK = default(Nullable<int>);
          }
          this.SendPropertyChanged("CertificationType1");
        }
      }
    }
    
    /// <summary>
    /// Reached as OutsideProcessingCertification, through the parent's InvoiceLines2 collection and
    /// the OutsideProcessingCertificationFK key.
    /// </summary>
    [global::System.Data.Linq.Mapping.AssociationAttribute(Name="CertificationType_InvoiceLine2", Storage="_CertificationType2", ThisKey="OutsideProcessingCertificationFK", OtherKey="CertificationTypePK", IsForeignKey=true)]
    public CertificationType CertificationType2
    {
      get
      {
        return this._CertificationType2.Entity;
      }
      set
      {
        CertificationType previousValue = this._CertificationType2.Entity;
        if (((previousValue != value) 
                    || (this._CertificationType2.HasLoadedOrAssignedValue == false)))
        {
          this.SendPropertyChanging();
          if ((previousValue != null))
          {
            this._CertificationType2.Entity = null;
            previousValue.InvoiceLines2.Remove(this);
          }
          this._CertificationType2.Entity = value;
          if ((value != null))
          {
            value.InvoiceLines2.Add(this);
            this._OutsideProcessingCertificationFK = value.CertificationTypePK;
          }
          else
          {
            this._OutsideProcessingCertificationFK = default(Nullable<int>);
          }
          this.SendPropertyChanged("CertificationType2");
        }
      }
    }
    
    /// <summary>
    /// Follows the same steps as Address, keeping GeneralLedgerFK equal to the assigned account's
    /// GeneralLedgerAccountPK, or null when the account is cleared.
    /// </summary>
    [global::System.Data.Linq.Mapping.AssociationAttribute(Name="GeneralLedgerAccount_InvoiceLine", Storage="_GeneralLedgerAccount", ThisKey="GeneralLedgerFK", OtherKey="GeneralLedgerAccountPK", IsForeignKey=true)]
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
            previousValue.InvoiceLines.Remove(this);
          }
          this._GeneralLedgerAccount.Entity = value;
          if ((value != null))
          {
            value.InvoiceLines.Add(this);
            this._GeneralLedgerFK = value.GeneralLedgerAccountPK;
          }
          else
          {
            this._GeneralLedgerFK = default(Nullable<int>);
          }
          this.SendPropertyChanged("GeneralLedgerAccount");
        }
      }
    }
    
    /// <summary>
    /// CASCADE is the database rule: deleting the invoice row removes its lines. Moving a line
    /// through this setter takes it out of the old invoice's InvoiceLines and adds it to the new
    /// invoice's.
    /// </summary>
    [global::System.Data.Linq.Mapping.AssociationAttribute(Name="Invoice_InvoiceLine", Storage="_Invoice", ThisKey="InvoiceFK", OtherKey="InvoicePK", IsForeignKey=true, DeleteRule="CASCADE")]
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
            previousValue.InvoiceLines.Remove(this);
          }
          this._Invoice.Entity = value;
          if ((value != null))
          {
            value.InvoiceLines.Add(this);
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
    
    /// <summary>
    /// Same pattern as Address. InvoiceLineItemTypeFK follows the assigned type's key, or becomes
    /// null when the type is cleared.
    /// </summary>
    [global::System.Data.Linq.Mapping.AssociationAttribute(Name="InvoiceLineItemType_InvoiceLine", Storage="_InvoiceLineItemType", ThisKey="InvoiceLineItemTypeFK", OtherKey="InvoiceLineItemTypePK", IsForeignKey=true)]
    public InvoiceLineItemType InvoiceLineItemType
    {
      get
      {
        return this._InvoiceLineItemType.Entity;
      }
      set
      {
        InvoiceLineItemType previousValue = this._InvoiceLineItemType.Entity;
        if (((previousValue != value) 
                    || (this._InvoiceLineItemType.HasLoadedOrAssignedValue == false)))
        {
          this.SendPropertyChanging();
          if ((previousValue != null))
          {
            this._InvoiceLineItemType.Entity = null;
            previousValue.InvoiceLines.Remove(this);
          }
          this._InvoiceLineItemType.Entity = value;
          if ((value != null))
          {
            value.InvoiceLines.Add(this);
            this._InvoiceLineItemTypeFK = value.InvoiceLineItemTypePK;
          }
          else
          {
            this._InvoiceLineItemTypeFK = default(Nullable<int>);
          }
          this.SendPropertyChanged("InvoiceLineItemType");
        }
      }
    }
    
    /// <summary>
    /// Same pattern. ItemFK is copied from the item's current ItemPK at assignment time.
    /// </summary>
    [global::System.Data.Linq.Mapping.AssociationAttribute(Name="Item_InvoiceLine", Storage="_Item", ThisKey="ItemFK", OtherKey="ItemPK", IsForeignKey=true)]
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
            previousValue.InvoiceLines.Remove(this);
          }
          this._Item.Entity = value;
          if ((value != null))
          {
            value.InvoiceLines.Add(this);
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
    /// Same pattern. QuoteFK is copied from the quote's current QuotePK.
    /// </summary>
    [global::System.Data.Linq.Mapping.AssociationAttribute(Name="Quote_InvoiceLine", Storage="_Quote", ThisKey="QuoteFK", OtherKey="QuotePK", IsForeignKey=true)]
    public Quote Quote
    {
      get
      {
        return this._Quote.Entity;
      }
      set
      {
        Quote previousValue = this._Quote.Entity;
        if (((previousValue != value) 
                    || (this._Quote.HasLoadedOrAssignedValue == false)))
        {
          this.SendPropertyChanging();
          if ((previousValue != null))
          {
            this._Quote.Entity = null;
            previousValue.InvoiceLines.Remove(this);
          }
          this._Quote.Entity = value;
          if ((value != null))
          {
            value.InvoiceLines.Add(this);
            this._QuoteFK = value.QuotePK;
          }
          else
          {
            this._QuoteFK = default(Nullable<int>);
          }
          this.SendPropertyChanged("Quote");
        }
      }
    }
    
    /// <summary>
    /// SET NULL is the database rule: deleting the lot row leaves this line in place with a null
    /// SalesOrderLineLotFK.
    /// </summary>
    [global::System.Data.Linq.Mapping.AssociationAttribute(Name="SalesOrderLineLot_InvoiceLine", Storage="_SalesOrderLineLot", ThisKey="SalesOrderLineLotFK", OtherKey="SalesOrderLineLotPK", IsForeignKey=true, DeleteRule="SET NULL")]
    public SalesOrderLineLot SalesOrderLineLot
    {
      get
      {
        return this._SalesOrderLineLot.Entity;
      }
      set
      {
        SalesOrderLineLot previousValue = this._SalesOrderLineLot.Entity;
        if (((previousValue != value) 
                    || (this._SalesOrderLineLot.HasLoadedOrAssignedValue == false)))
        {
          this.SendPropertyChanging();
          if ((previousValue != null))
          {
            this._SalesOrderLineLot.Entity = null;
            previousValue.InvoiceLines.Remove(this);
          }
          this._SalesOrderLineLot.Entity = value;
          if ((value != null))
          {
            value.InvoiceLines.Add(this);
            this._SalesOrderLineLotFK = value.SalesOrderLineLotPK;
          }
          else
          {
            this._SalesOrderLineLotFK = default(Nullable<int>);
          }
          this.SendPropertyChanged("SalesOrderLineLot");
        }
      }
    }
    
    /// <summary>
    /// Same pattern as the other references, keeping UnitOfMeasureSetFK in step with the assigned
    /// set.
    /// </summary>
    [global::System.Data.Linq.Mapping.AssociationAttribute(Name="UnitOfMeasureSet_InvoiceLine", Storage="_UnitOfMeasureSet", ThisKey="UnitOfMeasureSetFK", OtherKey="UnitOfMeasureSetPK", IsForeignKey=true)]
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
            previousValue.InvoiceLines.Remove(this);
          }
          this._UnitOfMeasureSet.Entity = value;
          if ((value != null))
          {
            value.InvoiceLines.Add(this);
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
    /// A tracking DataContext listens here to learn that a line is about to be modified, so that it
    /// can keep the original values.
    /// </summary>
    public event PropertyChangingEventHandler PropertyChanging;
    
    /// <summary>
    /// Carries the changed property's name, which lets data-bound views refresh one value.
    /// </summary>
    public event PropertyChangedEventHandler PropertyChanged;
    
    /// <summary>
    /// Raised before every stored change, and also by the attach and detach callbacks when a child
    /// collection changes. It does nothing when no handler is attached.
    /// </summary>
    protected virtual void SendPropertyChanging()
    {
      if ((this.PropertyChanging != null))
      {
        this.PropertyChanging(this, emptyChangingEventArgs);
      }
    }
    
    /// <summary>
    /// Creates fresh event arguments each time. Association setters pass the reference name, not
    /// the key column name, even though both values change.
    /// </summary>
    protected virtual void SendPropertyChanged(String propertyName)
    {
      if ((this.PropertyChanged != null))
      {
        this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
      }
    }
    
    /// <summary>
    /// Called by the ItemSerialNumbers EntitySet when an entry is added. It reports this line as
    /// changing, then sets the child's InvoiceLine so that both sides agree.
    /// </summary>
    private void attach_ItemSerialNumbers(ItemSerialNumber entity)
    {
      this.SendPropertyChanging();
      entity.InvoiceLine = this;
    }
    
    /// <summary>
    /// Called when an entry leaves the EntitySet. Clearing the child's InvoiceLine stops it from
    /// still pointing at this line.
    /// </summary>
    private void detach_ItemSerialNumbers(ItemSerialNumber entity)
    {
      this.SendPropertyChanging();
      entity.InvoiceLine = null;
    }
    
    /// <summary>
    /// Called when a kit joins Kits. The kit's InvoiceLine is set to this line after the change is
    /// announced.
    /// </summary>
    private void attach_Kits(Kit entity)
    {
      this.SendPropertyChanging();
      entity.InvoiceLine = this;
    }
    
    /// <summary>
    /// Called when a kit leaves Kits. The kit's InvoiceLine is cleared, and KitList is left
    /// unchanged.
    /// </summary>
    private void detach_Kits(Kit entity)
    {
      this.SendPropertyChanging();
      entity.InvoiceLine = null;
    }
    
    /// <summary>
    /// Called when a manifest line joins ManifestLines. It points the child back at this line.
    /// </summary>
    private void attach_ManifestLines(ManifestLine entity)
    {
      this.SendPropertyChanging();
      entity.InvoiceLine = this;
    }
    
    /// <summary>
    /// Called when a manifest line leaves ManifestLines. It clears the child's back-reference after
    /// announcing the change.
    /// </summary>
    private void detach_ManifestLines(ManifestLine entity)
    {
      this.SendPropertyChanging();
      entity.InvoiceLine = null;
    }
  }
}
