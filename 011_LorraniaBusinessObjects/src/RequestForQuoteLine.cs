/*
 * Maps one row of dbo.RequestForQuoteLine to a LINQ to SQL entity. Its scalar properties hold
 * flags, quantities, costs and prices, and its association properties link it to parent rows and
 * child sets. Every mapped setter raises PropertyChanging before it writes and PropertyChanged
 * after, so the LINQ to SQL change tracker and bound views both see edits. Each foreign-key int is
 * kept in step with its EntityRef: setting an association rewrites the key field directly, and
 * writing a key after its association is loaded throws. Apart from the EntitySets, two in-memory
 * working lists hold quantity breaks and kits under edit, and each is paired with a list that
 * gathers items marked for deletion.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq.Mapping;
using System.Data.Linq;
using System.Collections.ObjectModel;
using System.Data.Linq.SqlClient;
using System.ComponentModel;

namespace Lorrania.BusinessObjects
{
  /// <summary>
  /// LINQ to SQL reads the Table and Column attributes below to build SQL. BusinessEntityBase
  /// supplies the Id member that is overridden further down.
  /// </summary>
  [Table(Name = "dbo.RequestForQuoteLine")]
  public class RequestForQuoteLine : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
  {


    #region local variables
    /// <summary>
    /// Identity key that the database fills on insert. It holds the int default of 0 until
    /// AutoSync.OnInsert copies the generated value back into this field.
    /// </summary>
    private int _RequestForQuoteLinePK;
    /// <summary>
    /// Nullable foreign keys, each paired with an EntityRef below. The pairing does not always
    /// follow the names: _UnitOfMeasureSetFK pairs with _UnitOfMeasureSet1,
    /// _AlternativeUnitOfMeasureSetFK pairs with _UnitOfMeasureSet, and _AssignedEstimatorFK pairs
    /// with _User.
    /// </summary>
    private System.Nullable<int> _RequestForQuoteFK;
    private System.Nullable<int> _ItemFK;
    private System.Nullable<int> _KitComponentsShowTypeFK;
    private System.Nullable<int> _QuoteFK;
    private System.Nullable<int> _UnitOfMeasureSetFK;
    private System.Nullable<int> _AssignedEstimatorFK;
    private System.Nullable<int> _PriceTypeFK;
    private System.Nullable<int> _AlternativeUnitOfMeasureSetFK;
     /// <summary>
     /// Nullable flags and amounts, where null means the column holds no value, which is distinct
     /// from false or 0. The computed weight helpers below treat a null Quantity as 0.
     /// </summary>
     private System.Nullable<bool> _QuoteRequired;
     private System.Nullable<bool> _QuoteCompleted;
     private System.Nullable<bool> _QuoteApproved;
     private System.Nullable<bool> _DidNotGet;
     private System.Nullable<bool> _Capture;
     private System.Nullable<decimal> _CapturePrice;
     private System.Nullable<decimal> _CaptureQuantity;
     private System.Nullable<decimal> _KitPrice;
     private System.Nullable<bool> _Taxable;
     private System.Nullable<bool> _Commissionable;
     private System.Nullable<bool> _Discount;
     private string _Comment;
     private string _CustomDescription;
     private System.Nullable<decimal> _Quantity;
     private System.Nullable<decimal> _MarkupPercentage;
     private System.Nullable<decimal> _Cost;
     private System.Nullable<decimal> _Price;
     private System.Nullable<decimal> _Surcharge;
     private System.Nullable<decimal> _ExtendedPrice;
     private System.Nullable<decimal> _EstimatedHours;
     private System.Nullable<decimal> _SetupTime;
     private System.Nullable<decimal> _SetupLaborCost;
     private System.Nullable<decimal> _SetupEquipmentCharge;
     private System.Nullable<decimal> _SetupCost;
     private System.Nullable<decimal> _SetupPrice;
     private System.Nullable<decimal> _RunTime;
     private System.Nullable<decimal> _RunLaborCost;
     private System.Nullable<decimal> _RunEquipmentCharge;
     private System.Nullable<decimal> _RunCost;
     private System.Nullable<decimal> _RunPrice;
     private System.Nullable<decimal> _LaborCost;
     private System.Nullable<decimal> _EquipmentCharge;
     private System.Nullable<decimal> _MaterialUnitCost;
     private System.Nullable<decimal> _MaterialUnitPrice;
     private System.Nullable<decimal> _HardwareUnitCost;
     private System.Nullable<decimal> _HardwareUnitPrice;
     private System.Nullable<decimal> _OutsideProcessingUnitCost;
     private System.Nullable<decimal> _OutsideProcessingUnitPrice;
     private System.Nullable<decimal> _ToolingCharge;
     private System.Nullable<decimal> _AlternativeQuantity;
     private System.Nullable<decimal> _AlternativePrice;
     private System.Nullable<decimal> _VendorUnit;
    /// <summary>
    /// Row version that the database rewrites on each insert and update. It is the only value LINQ
    /// to SQL compares to detect a conflicting write.
    /// </summary>
    private Binary _LastAccess;
    /// <summary>
    /// Child rows that point at this line through their RequestForQuoteLineFK. The constructor
    /// wires each set's attach and detach callbacks.
    /// </summary>
    private EntitySet<Kit> _Kits;

    private EntitySet<QuoteAssembly> _QuoteAssemblies;

    private EntitySet<RequestForQuoteLineQuantity> _RequestForQuoteLineQuantities;

    /// <summary>
    /// Parent references. An EntityRef left at default has no loaded or assigned value, and the
    /// foreign-key setters check exactly that before they allow a raw key change.
    /// </summary>
    private EntityRef<Item> _Item;

    private EntityRef<KitComponentsShowType> _KitComponentsShowType;

    private EntityRef<PriceType> _PriceType;

    private EntityRef<Quote> _Quote;

    private EntityRef<RequestForQuote> _RequestForQuote;

    private EntityRef<UnitOfMeasureSet> _UnitOfMeasureSet;

    /// <summary>
    /// Second reference into the same UnitOfMeasureSet table, keyed by UnitOfMeasureSetFK rather
    /// than AlternativeUnitOfMeasureSetFK. BaseUnitOfMeasureSet exposes it.
    /// </summary>
    private EntityRef<UnitOfMeasureSet> _UnitOfMeasureSet1;

    private EntityRef<User> _User;

    #endregion

    #region local constructors
      /// <summary>
      /// One shared instance with an empty property name serves every PropertyChanging event, so
      /// nothing is allocated per change. A listener cannot tell from it which property is about to
      /// change.
      /// </summary>
      private static System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs =
          new System.ComponentModel.PropertyChangingEventArgs(String.Empty);

     /// <summary>
     /// Working list of quantity breaks edited in memory. It is not the
     /// RequestForQuoteLineQuantities EntitySet and starts empty rather than filled from it.
     /// </summary>
     private ObservableCollection<RequestForQuoteLineQuantity> _requestForQuoteLineQuantityList
            = new ObservableCollection<RequestForQuoteLineQuantity>();

      /// <summary>
      /// Gathers quantity breaks passed to DeleteRequestForQuoteLineQuantity. A fresh empty
      /// instance replaces it whenever the working list is reassigned, so earlier entries are
      /// dropped.
      /// </summary>
      private ObservableCollection<RequestForQuoteLineQuantity>
            _deleteRequestForQuoteLineQuantityList
            = new ObservableCollection<RequestForQuoteLineQuantity>();

      /// <summary>
      /// Working list of kits under edit, kept apart from the Kits EntitySet.
      /// </summary>
      private ObservableCollection<Kit> _kitList
            = new ObservableCollection<Kit>();

      /// <summary>
      /// Gathers kits passed to DeleteKit. It is reset together with KitList.
      /// </summary>
      private ObservableCollection<Kit>
            _deletedKitList
            = new ObservableCollection<Kit>();

    /// <summary>
    /// Each EntitySet is created with callbacks, so adding a child to it points that child's
    /// RequestForQuoteLine at this line and removing one sets it to null. The EntityRefs start
    /// unloaded, so the foreign-key setters accept raw key values until a parent is loaded or
    /// assigned.
    /// </summary>
    public RequestForQuoteLine()
    {
      _Kits = new EntitySet<Kit>(new Action<Kit>(this.attach_Kits), new Action<Kit>(this.detach_Kits));
      _QuoteAssemblies = new EntitySet<QuoteAssembly>(new Action<QuoteAssembly>(this.attach_QuoteAssemblies), new Action<QuoteAssembly>(this.detach_QuoteAssemblies));
      _RequestForQuoteLineQuantities = new EntitySet<RequestForQuoteLineQuantity>(new Action<RequestForQuoteLineQuantity>(this.attach_RequestForQuoteLineQuantities), new Action<RequestForQuoteLineQuantity>(this.detach_RequestForQuoteLineQuantities));
      _Item = default(EntityRef<Item>);
      _KitComponentsShowType = default(EntityRef<KitComponentsShowType>);
      _PriceType = default(EntityRef<PriceType>);
      _Quote = default(EntityRef<Quote>);
      _RequestForQuote = default(EntityRef<RequestForQuote>);
      _UnitOfMeasureSet = default(EntityRef<UnitOfMeasureSet>);
      _UnitOfMeasureSet1 = default(EntityRef<UnitOfMeasureSet>);
      _User = default(EntityRef<User>);
    }
    #endregion

    #region public properties

    /// <summary>
    /// IsDbGenerated keeps this column out of the INSERT, and AutoSync.OnInsert reads the new value
    /// back after the insert.
    /// </summary>
    [Column(Storage = "_RequestForQuoteLinePK", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true, UpdateCheck = UpdateCheck.Never)]
    public int RequestForQuoteLinePK
    {
      get
      {
        return this._RequestForQuoteLinePK;
      }
      set
      {
        // An equal value returns early, so assigning the current value raises no events.
        if ((this._RequestForQuoteLinePK != value))
        {
          // Changing must be raised before the write so the change tracker can capture the
          // original value. Changed follows with the property name.
          this.SendPropertyChanging();
          this._RequestForQuoteLinePK = value;
          this.SendPropertyChanged("RequestForQuoteLinePK");
        }
      }
    }

    /// <summary>
    /// UpdateCheck.Never on this and every other column leaves conflict detection to the LastAccess
    /// row version alone.
    /// </summary>
    [Column(Storage = "_RequestForQuoteFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
    public System.Nullable<int> RequestForQuoteFK
    {
      get
      {
        return this._RequestForQuoteFK;
      }
      set
      {
        if ((this._RequestForQuoteFK != value))
        {
          // Once the RequestForQuote reference is loaded or assigned, the key can only change
          // through that property. A direct write therefore throws
          // ForeignKeyReferenceAlreadyHasValueException instead of letting key and reference
          // disagree.
          if (this._RequestForQuote.HasLoadedOrAssignedValue)
          {
            throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
          }
          this.SendPropertyChanging();
          this._RequestForQuoteFK = value;
          this.SendPropertyChanged("RequestForQuoteFK");
        }
      }
    }

    [Column(Storage = "_ItemFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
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
          // Same guard as RequestForQuoteFK, against the Item reference.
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

    [Column(Storage = "_KitComponentsShowTypeFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
    public System.Nullable<int> KitComponentsShowTypeFK
    {
      get
      {
        return this._KitComponentsShowTypeFK;
      }
      set
      {
        if ((this._KitComponentsShowTypeFK != value))
        {
          // Same guard, against the KitComponentsShowType reference.
          if (this._KitComponentsShowType.HasLoadedOrAssignedValue)
          {
            throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
          }
          this.SendPropertyChanging();
          this._KitComponentsShowTypeFK = value;
          this.SendPropertyChanged("KitComponentsShowTypeFK");
        }
      }
    }

    [Column(Storage = "_QuoteFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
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
          // Same guard, against the Quote reference.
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

    [Column(Storage = "_UnitOfMeasureSetFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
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
          // This key belongs to the UnitOfMeasureSet1 association, so that is the reference
          // checked here, not _UnitOfMeasureSet.
          if (this._UnitOfMeasureSet1.HasLoadedOrAssignedValue)
          {
            throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
          }
          this.SendPropertyChanging();
          this._UnitOfMeasureSetFK = value;
          this.SendPropertyChanged("UnitOfMeasureSetFK");
        }
      }
    }

    [Column(Storage = "_AssignedEstimatorFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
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
          // AssignedEstimatorFK is the key of the User association, so _User is the reference
          // checked.
          if (this._User.HasLoadedOrAssignedValue)
          {
            throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
          }
          this.SendPropertyChanging();
          this._AssignedEstimatorFK = value;
          this.SendPropertyChanged("AssignedEstimatorFK");
        }
      }
    }

    [Column(Storage = "_PriceTypeFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
    public System.Nullable<int> PriceTypeFK
    {
      get
      {
        return this._PriceTypeFK;
      }
      set
      {
        if ((this._PriceTypeFK != value))
        {
          // Same guard, against the PriceType reference.
          if (this._PriceType.HasLoadedOrAssignedValue)
          {
            throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
          }
          this.SendPropertyChanging();
          this._PriceTypeFK = value;
          this.SendPropertyChanged("PriceTypeFK");
        }
      }
    }

    [Column(Storage = "_AlternativeUnitOfMeasureSetFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
    public System.Nullable<int> AlternativeUnitOfMeasureSetFK
    {
      get
      {
        return this._AlternativeUnitOfMeasureSetFK;
      }
      set
      {
        if ((this._AlternativeUnitOfMeasureSetFK != value))
        {
          // The alternative key backs the association named UnitOfMeasureSet, which is why
          // _UnitOfMeasureSet is checked here.
          if (this._UnitOfMeasureSet.HasLoadedOrAssignedValue)
          {
            throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
          }
          this.SendPropertyChanging();
          this._AlternativeUnitOfMeasureSetFK = value;
          this.SendPropertyChanged("AlternativeUnitOfMeasureSetFK");
        }
      }
    }

    /// <summary>
    /// Bit columns map to nullable bools, so a row can hold true, false or null. In the setter
    /// check null compares unequal to false, so changing null to false still raises both events.
    /// </summary>
    [Column(Storage = "_QuoteRequired", DbType = "Bit", UpdateCheck = UpdateCheck.Never)]
    public System.Nullable<bool> QuoteRequired
    {
      get
      {
        return this._QuoteRequired;
      }
      set
      {
        if ((this._QuoteRequired != value))
        {
          this.SendPropertyChanging();
          this._QuoteRequired = value;
          this.SendPropertyChanged("QuoteRequired");
        }
      }
    }

    [Column(Storage = "_QuoteCompleted", DbType = "Bit", UpdateCheck = UpdateCheck.Never)]
    public System.Nullable<bool> QuoteCompleted
    {
      get
      {
        return this._QuoteCompleted;
      }
      set
      {
        if ((this._QuoteCompleted != value))
        {
          this.SendPropertyChanging();
          this._QuoteCompleted = value;
          this.SendPropertyChanged("QuoteCompleted");
        }
      }
    }

    [Column(Storage = "_QuoteApproved", DbType = "Bit", UpdateCheck = UpdateCheck.Never)]
    public System.Nullable<bool> QuoteApproved
    {
      get
      {
        return this._QuoteApproved;
      }
      set
      {
        if ((this._QuoteApproved != value))
        {
          this.SendPropertyChanging();
          this._QuoteApproved = value;
          this.SendPropertyChanged("QuoteApproved");
        }
      }
    }

    [Column(Storage = "_DidNotGet", DbType = "Bit", UpdateCheck = UpdateCheck.Never)]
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

    [Column(Storage = "_Capture", DbType = "Bit", UpdateCheck = UpdateCheck.Never)]
    public System.Nullable<bool> Capture
    {
      get
      {
        return this._Capture;
      }
      set
      {
        if ((this._Capture != value))
        {
          this.SendPropertyChanging();
          this._Capture = value;
          this.SendPropertyChanged("Capture");
        }
      }
    }

    /// <summary>
    /// Decimal(17,5) allows 12 digits before the point and 5 after, for example 123456789012.12345.
    /// Most cost and price columns below use the same type.
    /// </summary>
    [Column(Storage = "_CapturePrice", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
    public System.Nullable<decimal> CapturePrice
    {
      get
      {
        return this._CapturePrice;
      }
      set
      {
        if ((this._CapturePrice != value))
        {
          this.SendPropertyChanging();
          this._CapturePrice = value;
          this.SendPropertyChanged("CapturePrice");
        }
      }
    }

    /// <summary>
    /// Decimal(15,3) allows 12 integer digits and 3 decimals, for example 2500.125.
    /// </summary>
    [Column(Storage = "_CaptureQuantity", DbType = "Decimal(15,3)", UpdateCheck = UpdateCheck.Never)]
    public System.Nullable<decimal> CaptureQuantity
    {
      get
      {
        return this._CaptureQuantity;
      }
      set
      {
        if ((this._CaptureQuantity != value))
        {
          this.SendPropertyChanging();
          this._CaptureQuantity = value;
          this.SendPropertyChanged("CaptureQuantity");
        }
      }
    }

    [Column(Storage = "_KitPrice", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
    public System.Nullable<decimal> KitPrice
    {
      get
      {
        return this._KitPrice;
      }
      set
      {
        if ((this._KitPrice != value))
        {
          this.SendPropertyChanging();
          this._KitPrice = value;
          this.SendPropertyChanged("KitPrice");
        }
      }
    }

    [Column(Storage = "_Taxable", DbType = "Bit", UpdateCheck = UpdateCheck.Never)]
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

    [Column(Storage = "_Commissionable", DbType = "Bit", UpdateCheck = UpdateCheck.Never)]
    public System.Nullable<bool> Commissionable
    {
      get
      {
        return this._Commissionable;
      }
      set
      {
        if ((this._Commissionable != value))
        {
          this.SendPropertyChanging();
          this._Commissionable = value;
          this.SendPropertyChanged("Commissionable");
        }
      }
    }

    [Column(Storage = "_Discount", DbType = "Bit", UpdateCheck = UpdateCheck.Never)]
    public System.Nullable<bool> Discount
    {
      get
      {
        return this._Discount;
      }
      set
      {
        if ((this._Discount != value))
        {
          this.SendPropertyChanging();
          this._Discount = value;
          this.SendPropertyChanged("Discount");
        }
      }
    }

    /// <summary>
    /// Stored in a SQL Server Text column, while CustomDescription uses NVarChar(MAX). The string
    /// setters compare by value, so null and an empty string count as different.
    /// </summary>
    [Column(Storage = "_Comment", DbType = "Text", UpdateCheck = UpdateCheck.Never)]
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

    [Column(Storage = "_CustomDescription", DbType = "NVarChar(MAX)", UpdateCheck = UpdateCheck.Never)]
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

    /// <summary>
    /// ExtendedWeight multiplies this quantity by the item weight, and treats null as 0.
    /// </summary>
    [Column(Storage = "_Quantity", DbType = "Decimal(15,3)", UpdateCheck = UpdateCheck.Never)]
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
    /// Decimal(9,3) caps the value at 999999.999.
    /// </summary>
    [Column(Storage = "_MarkupPercentage", DbType = "Decimal(9,3)", UpdateCheck = UpdateCheck.Never)]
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

    [Column(Storage = "_Cost", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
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

    [Column(Storage = "_Price", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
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

    [Column(Storage = "_Surcharge", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
    public System.Nullable<decimal> Surcharge
    {
      get
      {
        return this._Surcharge;
      }
      set
      {
        if ((this._Surcharge != value))
        {
          this.SendPropertyChanging();
          this._Surcharge = value;
          this.SendPropertyChanged("Surcharge");
        }
      }
    }

    [Column(Storage = "_ExtendedPrice", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
    public System.Nullable<decimal> ExtendedPrice
    {
      get
      {
        return this._ExtendedPrice;
      }
      set
      {
        if ((this._ExtendedPrice != value))
        {
          this.SendPropertyChanging();
          this._ExtendedPrice = value;
          this.SendPropertyChanged("ExtendedPrice");
        }
      }
    }

    [Column(Storage = "_EstimatedHours", DbType = "Decimal(15,3)", UpdateCheck = UpdateCheck.Never)]
    public System.Nullable<decimal> EstimatedHours
    {
      get
      {
        return this._EstimatedHours;
      }
      set
      {
        if ((this._EstimatedHours != value))
        {
          this.SendPropertyChanging();
          this._EstimatedHours = value;
          this.SendPropertyChanged("EstimatedHours");
        }
      }
    }

    /// <summary>
    /// The setup and run figures keep 5 decimals, while LaborCost and EquipmentCharge further down
    /// keep 3.
    /// </summary>
    [Column(Storage = "_SetupTime", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
    public System.Nullable<decimal> SetupTime
    {
      get
      {
        return this._SetupTime;
      }
      set
      {
        if ((this._SetupTime != value))
        {
          this.SendPropertyChanging();
          this._SetupTime = value;
          this.SendPropertyChanged("SetupTime");
        }
      }
    }

    [Column(Storage = "_SetupLaborCost", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
    public System.Nullable<decimal> SetupLaborCost
    {
      get
      {
        return this._SetupLaborCost;
      }
      set
      {
        if ((this._SetupLaborCost != value))
        {
          this.SendPropertyChanging();
          this._SetupLaborCost = value;
          this.SendPropertyChanged("SetupLaborCost");
        }
      }
    }

    [Column(Storage = "_SetupEquipmentCharge", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
    public System.Nullable<decimal> SetupEquipmentCharge
    {
      get
      {
        return this._SetupEquipmentCharge;
      }
      set
      {
        if ((this._SetupEquipmentCharge != value))
        {
          this.SendPropertyChanging();
          this._SetupEquipmentCharge = value;
          this.SendPropertyChanged("SetupEquipmentCharge");
        }
      }
    }

    [Column(Storage = "_SetupCost", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
    public System.Nullable<decimal> SetupCost
    {
      get
      {
        return this._SetupCost;
      }
      set
      {
        if ((this._SetupCost != value))
        {
          this.SendPropertyChanging();
          this._SetupCost = value;
          this.SendPropertyChanged("SetupCost");
        }
      }
    }

    [Column(Storage = "_SetupPrice", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
    public System.Nullable<decimal> SetupPrice
    {
      get
      {
        return this._SetupPrice;
      }
      set
      {
        if ((this._SetupPrice != value))
        {
          this.SendPropertyChanging();
          this._SetupPrice = value;
          this.SendPropertyChanged("SetupPrice");
        }
      }
    }

    [Column(Storage = "_RunTime", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
    public System.Nullable<decimal> RunTime
    {
      get
      {
        return this._RunTime;
      }
      set
      {
        if ((this._RunTime != value))
        {
          this.SendPropertyChanging();
          this._RunTime = value;
          this.SendPropertyChanged("RunTime");
        }
      }
    }

    [Column(Storage = "_RunLaborCost", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
    public System.Nullable<decimal> RunLaborCost
    {
      get
      {
        return this._RunLaborCost;
      }
      set
      {
        if ((this._RunLaborCost != value))
        {
          this.SendPropertyChanging();
          this._RunLaborCost = value;
          this.SendPropertyChanged("RunLaborCost");
        }
      }
    }

    [Column(Storage = "_RunEquipmentCharge", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
    public System.Nullable<decimal> RunEquipmentCharge
    {
      get
      {
        return this._RunEquipmentCharge;
      }
      set
      {
        if ((this._RunEquipmentCharge != value))
        {
          this.SendPropertyChanging();
          this._RunEquipmentCharge = value;
          this.SendPropertyChanged("RunEquipmentCharge");
        }
      }
    }

    [Column(Storage = "_RunCost", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
    public System.Nullable<decimal> RunCost
    {
      get
      {
        return this._RunCost;
      }
      set
      {
        if ((this._RunCost != value))
        {
          this.SendPropertyChanging();
          this._RunCost = value;
          this.SendPropertyChanged("RunCost");
        }
      }
    }

    [Column(Storage = "_RunPrice", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
    public System.Nullable<decimal> RunPrice
    {
      get
      {
        return this._RunPrice;
      }
      set
      {
        if ((this._RunPrice != value))
        {
          this.SendPropertyChanging();
          this._RunPrice = value;
          this.SendPropertyChanged("RunPrice");
        }
      }
    }

    /// <summary>
    /// Decimal(15,3) keeps 3 decimals, fewer than the setup and run cost columns.
    /// </summary>
    [Column(Storage = "_LaborCost", DbType = "Decimal(15,3)", UpdateCheck = UpdateCheck.Never)]
    public System.Nullable<decimal> LaborCost
    {
      get
      {
        return this._LaborCost;
      }
      set
      {
        if ((this._LaborCost != value))
        {
          this.SendPropertyChanging();
          this._LaborCost = value;
          this.SendPropertyChanged("LaborCost");
        }
      }
    }

    [Column(Storage = "_EquipmentCharge", DbType = "Decimal(15,3)", UpdateCheck = UpdateCheck.Never)]
    public System.Nullable<decimal> EquipmentCharge
    {
      get
      {
        return this._EquipmentCharge;
      }
      set
      {
        if ((this._EquipmentCharge != value))
        {
          this.SendPropertyChanging();
          this._EquipmentCharge = value;
          this.SendPropertyChanged("EquipmentCharge");
        }
      }
    }

    [Column(Storage = "_MaterialUnitCost", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
    public System.Nullable<decimal> MaterialUnitCost
    {
      get
      {
        return this._MaterialUnitCost;
      }
      set
      {
        if ((this._MaterialUnitCost != value))
        {
          this.SendPropertyChanging();
          this._MaterialUnitCost = value;
          this.SendPropertyChanged("MaterialUnitCost");
        }
      }
    }

    [Column(Storage = "_MaterialUnitPrice", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
    public System.Nullable<decimal> MaterialUnitPrice
    {
      get
      {
        return this._MaterialUnitPrice;
      }
      set
      {
        if ((this._MaterialUnitPrice != value))
        {
          this.SendPropertyChanging();
          this._MaterialUnitPrice = value;
          this.SendPropertyChanged("MaterialUnitPrice");
        }
      }
    }

    [Column(Storage = "_HardwareUnitCost", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
    public System.Nullable<decimal> HardwareUnitCost
    {
      get
      {
        return this._HardwareUnitCost;
      }
      set
      {
        if ((this._HardwareUnitCost != value))
        {
          this.SendPropertyChanging();
          this._HardwareUnitCost = value;
          this.SendPropertyChanged("HardwareUnitCost");
        }
      }
    }

    [Column(Storage = "_HardwareUnitPrice", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
    public System.Nullable<decimal> HardwareUnitPrice
    {
      get
      {
        return this._HardwareUnitPrice;
      }
      set
      {
        if ((this._HardwareUnitPrice != value))
        {
          this.SendPropertyChanging();
          this._HardwareUnitPrice = value;
          this.SendPropertyChanged("HardwareUnitPrice");
        }
      }
    }

    [Column(Storage = "_OutsideProcessingUnitCost", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
    public System.Nullable<decimal> OutsideProcessingUnitCost
    {
      get
      {
        return this._OutsideProcessingUnitCost;
      }
      set
      {
        if ((this._OutsideProcessingUnitCost != value))
        {
          this.SendPropertyChanging();
          this._OutsideProcessingUnitCost = value;
          this.SendPropertyChanged("OutsideProcessingUnitCost");
        }
      }
    }

    [Column(Storage = "_OutsideProcessingUnitPrice", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
    public System.Nullable<decimal> OutsideProcessingUnitPrice
    {
      get
      {
        return this._OutsideProcessingUnitPrice;
      }
      set
      {
        if ((this._OutsideProcessingUnitPrice != value))
        {
          this.SendPropertyChanging();
          this._OutsideProcessingUnitPrice = value;
          this.SendPropertyChanged("OutsideProcessingUnitPrice");
        }
      }
    }

    /// <summary>
    /// Decimal(17,0) has no decimal places, so this column stores whole amounts only.
    /// </summary>
    [Column(Storage = "_ToolingCharge", DbType = "Decimal(17,0)", UpdateCheck = UpdateCheck.Never)]
    public System.Nullable<decimal> ToolingCharge
    {
      get
      {
        return this._ToolingCharge;
      }
      set
      {
        if ((this._ToolingCharge != value))
        {
          this.SendPropertyChanging();
          this._ToolingCharge = value;
          this.SendPropertyChanged("ToolingCharge");
        }
      }
    }

    [Column(Storage = "_AlternativeQuantity", DbType = "Decimal(15,3)", UpdateCheck = UpdateCheck.Never)]
    public System.Nullable<decimal> AlternativeQuantity
    {
      get
      {
        return this._AlternativeQuantity;
      }
      set
      {
        if ((this._AlternativeQuantity != value))
        {
          this.SendPropertyChanging();
          this._AlternativeQuantity = value;
          this.SendPropertyChanged("AlternativeQuantity");
        }
      }
    }

    [Column(Storage = "_AlternativePrice", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
    public System.Nullable<decimal> AlternativePrice
    {
      get
      {
        return this._AlternativePrice;
      }
      set
      {
        if ((this._AlternativePrice != value))
        {
          this.SendPropertyChanging();
          this._AlternativePrice = value;
          this.SendPropertyChanged("AlternativePrice");
        }
      }
    }

    /// <summary>
    /// Decimal(20,8) keeps 8 decimal places, the finest scale among these columns.
    /// </summary>
    [Column(Storage = "_VendorUnit", DbType = "Decimal(20,8)", UpdateCheck = UpdateCheck.Never)]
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
    /// Row version column. AutoSync.Always reads it back after every insert and update, and
    /// IsVersion makes LINQ to SQL compare it on update and delete. It raises a change conflict
    /// when another write has moved it.
    /// </summary>
    [Column(Storage = "_LastAccess", AutoSync = AutoSync.Always, DbType = "rowversion", IsDbGenerated = true, IsVersion = true, UpdateCheck = UpdateCheck.Never)]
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

    /// <summary>
    /// The setter copies the given rows in through Assign instead of swapping the EntitySet
    /// instance, so the attach and detach callbacks still run for each kit.
    /// </summary>
    [Association(Name = "RequestForQuoteLine_Kit", Storage = "_Kits", ThisKey = "RequestForQuoteLinePK", OtherKey = "RequestForQuoteLineFK")]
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
    /// Assemblies linked by their RequestForQuoteLineFK. Assign keeps the callbacks active, as with
    /// Kits.
    /// </summary>
    [Association(Name = "RequestForQuoteLine_QuoteAssembly", Storage = "_QuoteAssemblies", ThisKey = "RequestForQuoteLinePK", OtherKey = "RequestForQuoteLineFK")]
    public EntitySet<QuoteAssembly> QuoteAssemblies
    {
      get
      {
        return this._QuoteAssemblies;
      }
      set
      {
        this._QuoteAssemblies.Assign(value);
      }
    }

    /// <summary>
    /// Persisted quantity breaks. The delete and replace methods below remove unsaved entries from
    /// this set.
    /// </summary>
    [Association(Name = "RequestForQuoteLine_RequestForQuoteLineQuantity", Storage = "_RequestForQuoteLineQuantities", ThisKey = "RequestForQuoteLinePK", OtherKey = "RequestForQuoteLineFK")]
    public EntitySet<RequestForQuoteLineQuantity> RequestForQuoteLineQuantities
    {
      get
      {
        return this._RequestForQuoteLineQuantities;
      }
      set
      {
        this._RequestForQuoteLineQuantities.Assign(value);
      }
    }

    /// <summary>
    /// Changing the Item detaches this line from the old item's RequestForQuoteLines, attaches it
    /// to the new one, and copies ItemPK into the key field. Assigning null clears ItemFK.
    /// </summary>
    [Association(Name = "Item_RequestForQuoteLine", Storage = "_Item", ThisKey = "ItemFK", OtherKey = "ItemPK", IsForeignKey = true)]
    public Item Item
    {
      get
      {
        return this._Item.Entity;
      }
      set
      {
        Item previousValue = this._Item.Entity;
        // The second test lets the first assignment go through even when the value matches,
        // including null, so the reference becomes assigned.
        if (((previousValue != value)
                    || (this._Item.HasLoadedOrAssignedValue == false)))
        {
          this.SendPropertyChanging();
          if ((previousValue != null))
          {
            // The reference is cleared before the old parent's collection is touched. If that
            // removal sets this property back to null, the setter sees null with an assigned
            // reference and returns at once instead of recursing.
            this._Item.Entity = null;
            previousValue.RequestForQuoteLines.Remove(this);
          }
          this._Item.Entity = value;
          if ((value != null))
          {
            value.RequestForQuoteLines.Add(this);
            // Writes the field rather than ItemFK, because the ItemFK setter throws once _Item
            // holds an assigned value, as it now does.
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
    /// Uses the same detach, attach and key-copy sequence as Item, keyed by
    /// KitComponentsShowTypeFK.
    /// </summary>
    [Association(Name = "KitComponentsShowType_RequestForQuoteLine", Storage = "_KitComponentsShowType", ThisKey = "KitComponentsShowTypeFK", OtherKey = "KitComponentsShowTypePK", IsForeignKey = true)]
    public KitComponentsShowType KitComponentsShowType
    {
      get
      {
        return this._KitComponentsShowType.Entity;
      }
      set
      {
        KitComponentsShowType previousValue = this._KitComponentsShowType.Entity;
        if (((previousValue != value)
                    || (this._KitComponentsShowType.HasLoadedOrAssignedValue == false)))
        {
          this.SendPropertyChanging();
          if ((previousValue != null))
          {
            this._KitComponentsShowType.Entity = null;
            previousValue.RequestForQuoteLines.Remove(this);
          }
          this._KitComponentsShowType.Entity = value;
          if ((value != null))
          {
            value.RequestForQuoteLines.Add(this);
            this._KitComponentsShowTypeFK = value.KitComponentsShowTypePK;
          }
          else
          {
            this._KitComponentsShowTypeFK = default(Nullable<int>);
          }
          this.SendPropertyChanged("KitComponentsShowType");
        }
      }
    }

    /// <summary>
    /// Uses the same sequence as Item, keyed by PriceTypeFK.
    /// </summary>
    [Association(Name = "PriceType_RequestForQuoteLine", Storage = "_PriceType", ThisKey = "PriceTypeFK", OtherKey = "PriceTypePK", IsForeignKey = true)]
    public PriceType PriceType
    {
      get
      {
        return this._PriceType.Entity;
      }
      set
      {
        PriceType previousValue = this._PriceType.Entity;
        if (((previousValue != value)
                    || (this._PriceType.HasLoadedOrAssignedValue == false)))
        {
          this.SendPropertyChanging();
          if ((previousValue != null))
          {
            this._PriceType.Entity = null;
            previousValue.RequestForQuoteLines.Remove(this);
          }
          this._PriceType.Entity = value;
          if ((value != null))
          {
            value.RequestForQuoteLines.Add(this);
            this._PriceTypeFK = value.PriceTypePK;
          }
          else
          {
            this._PriceTypeFK = default(Nullable<int>);
          }
          this.SendPropertyChanged("PriceType");
        }
      }
    }

    /// <summary>
    /// Uses the same sequence as Item, keyed by QuoteFK.
    /// </summary>
    [Association(Name = "Quote_RequestForQuoteLine", Storage = "_Quote", ThisKey = "QuoteFK", OtherKey = "QuotePK", IsForeignKey = true)]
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
            previousValue.RequestForQuoteLines.Remove(this);
          }
          this._Quote.Entity = value;
          if ((value != null))
          {
            value.RequestForQuoteLines.Add(this);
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
    /// Uses the same sequence as Item, keyed by RequestForQuoteFK. The CASCADE DeleteRule records
    /// the rule of the schema's foreign-key constraint for this key.
    /// </summary>
    [Association(Name = "RequestForQuote_RequestForQuoteLine", Storage = "_RequestForQuote", ThisKey = "RequestForQuoteFK", OtherKey = "RequestForQuotePK", IsForeignKey = true, DeleteRule = "CASCADE")]
    public RequestForQuote RequestForQuote
    {
      get
      {
        return this._RequestForQuote.Entity;
      }
      set
      {
        RequestForQuote previousValue = this._RequestForQuote.Entity;
        if (((previousValue != value)
                    || (this._RequestForQuote.HasLoadedOrAssignedValue == false)))
        {
          this.SendPropertyChanging();
          if ((previousValue != null))
          {
            this._RequestForQuote.Entity = null;
            previousValue.RequestForQuoteLines.Remove(this);
          }
          this._RequestForQuote.Entity = value;
          if ((value != null))
          {
            value.RequestForQuoteLines.Add(this);
            this._RequestForQuoteFK = value.RequestForQuotePK;
          }
          else
          {
            this._RequestForQuoteFK = default(Nullable<int>);
          }
          this.SendPropertyChanged("RequestForQuote");
        }
      }
    }

    /// <summary>
    /// Despite its name, this reference is keyed by AlternativeUnitOfMeasureSetFK and joins the
    /// set's RequestForQuoteLines collection. AlternativeUnitOfMeasureSet exposes it again.
    /// </summary>
    [Association(Name = "UnitOfMeasureSet_RequestForQuoteLine", Storage = "_UnitOfMeasureSet", ThisKey = "AlternativeUnitOfMeasureSetFK", OtherKey = "UnitOfMeasureSetPK", IsForeignKey = true)]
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
            previousValue.RequestForQuoteLines.Remove(this);
          }
          this._UnitOfMeasureSet.Entity = value;
          if ((value != null))
          {
            value.RequestForQuoteLines.Add(this);
            this._AlternativeUnitOfMeasureSetFK = value.UnitOfMeasureSetPK;
          }
          else
          {
            this._AlternativeUnitOfMeasureSetFK = default(Nullable<int>);
          }
          this.SendPropertyChanged("UnitOfMeasureSet");
        }
      }
    }

    /// <summary>
    /// Keyed by UnitOfMeasureSetFK, it joins the set's RequestForQuoteLines1 collection, so a set
    /// can hold the same line in both collections when both keys point at it.
    /// </summary>
    [Association(Name = "UnitOfMeasureSet_RequestForQuoteLine1", Storage = "_UnitOfMeasureSet1", ThisKey = "UnitOfMeasureSetFK", OtherKey = "UnitOfMeasureSetPK", IsForeignKey = true)]
    public UnitOfMeasureSet UnitOfMeasureSet1
    {
      get
      {
        return this._UnitOfMeasureSet1.Entity;
      }
      set
      {
        UnitOfMeasureSet previousValue = this._UnitOfMeasureSet1.Entity;
        if (((previousValue != value)
                    || (this._UnitOfMeasureSet1.HasLoadedOrAssignedValue == false)))
        {
          this.SendPropertyChanging();
          if ((previousValue != null))
          {
            this._UnitOfMeasureSet1.Entity = null;
            previousValue.RequestForQuoteLines1.Remove(this);
          }
          this._UnitOfMeasureSet1.Entity = value;
          if ((value != null))
          {
            value.RequestForQuoteLines1.Add(this);
            this._UnitOfMeasureSetFK = value.UnitOfMeasureSetPK;
          }
          else
          {
            this._UnitOfMeasureSetFK = default(Nullable<int>);
          }
          this.SendPropertyChanged("UnitOfMeasureSet1");
        }
      }
    }

    /// <summary>
    /// The assigned estimator, matched by AssignedEstimatorFK against UserPK and wrapped by
    /// AssignedEstimator.
    /// </summary>
    [Association(Name = "User_RequestForQuoteLine", Storage = "_User", ThisKey = "AssignedEstimatorFK", OtherKey = "UserPK", IsForeignKey = true)]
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
            previousValue.RequestForQuoteLines.Remove(this);
          }
          this._User.Entity = value;
          if ((value != null))
          {
            value.RequestForQuoteLines.Add(this);
            this._AssignedEstimatorFK = value.UserPK;
          }
          else
          {
            this._AssignedEstimatorFK = default(Nullable<int>);
          }
          this.SendPropertyChanged("User");
        }
      }
    }
    #endregion

    #region event for INotifyPropertyChanging, INotifyPropertyChanged

      public event PropertyChangingEventHandler PropertyChanging;

      public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// Raised before every mapped write and by each attach and detach callback. It always passes
    /// the shared empty-name args.
    /// </summary>
    protected virtual void SendPropertyChanging()
    {
      if ((this.PropertyChanging != null))
      {
        this.PropertyChanging(this, emptyChangingEventArgs);
      }
    }

    /// <summary>
    /// Association setters pass the association name, such as Item, not the key name. A listener
    /// watching ItemFK is therefore not told when the Item setter rewrites that key.
    /// </summary>
    protected virtual void SendPropertyChanged(String propertyName)
    {
      if ((this.PropertyChanged != null))
      {
        this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
      }
    }
    #endregion

    #region local attachment and detachments for relationships
    /// <summary>
    /// Called by the Kits EntitySet when a kit is added. The change notice comes first, then the
    /// kit's back-reference is pointed at this line.
    /// </summary>
    private void attach_Kits(Kit entity)
    {
      this.SendPropertyChanging();
      entity.RequestForQuoteLine = this;
    }

    /// <summary>
    /// Called when a kit leaves the Kits set. It clears the kit's back-reference to this line.
    /// </summary>
    private void detach_Kits(Kit entity)
    {
      this.SendPropertyChanging();
      entity.RequestForQuoteLine = null;
    }

    /// <summary>
    /// Called by the QuoteAssemblies set on add, pointing the assembly at this line.
    /// </summary>
    private void attach_QuoteAssemblies(QuoteAssembly entity)
    {
      this.SendPropertyChanging();
      entity.RequestForQuoteLine = this;
    }

    /// <summary>
    /// Called by the QuoteAssemblies set on removal, clearing the assembly's back-reference.
    /// </summary>
    private void detach_QuoteAssemblies(QuoteAssembly entity)
    {
      this.SendPropertyChanging();
      entity.RequestForQuoteLine = null;
    }

    /// <summary>
    /// Called by the RequestForQuoteLineQuantities set on add, pointing the quantity at this line.
    /// </summary>
    private void attach_RequestForQuoteLineQuantities(RequestForQuoteLineQuantity entity)
    {
      this.SendPropertyChanging();
      entity.RequestForQuoteLine = this;
    }

    /// <summary>
    /// Called on removal from RequestForQuoteLineQuantities. This runs when the delete and replace
    /// methods below drop an unsaved quantity.
    /// </summary>
    private void detach_RequestForQuoteLineQuantities(RequestForQuoteLineQuantity entity)
    {
      this.SendPropertyChanging();
      entity.RequestForQuoteLine = null;
    }
    #endregion

    #region additional properties
    /// <summary>
    /// Exposes the identity key through the base Id member, and setting Id goes through the key's
    /// own setter. The list methods below test Id == 0 on the children they handle.
    /// </summary>
    public override int Id
    {
      get
      {
        return this.RequestForQuoteLinePK;
      }
      set
      {
        RequestForQuoteLinePK = value;
      }
    }
    #region Units
    /// <summary>
    /// Names the two unit-of-measure references by role. Base maps to UnitOfMeasureSet1, whose key
    /// is UnitOfMeasureSetFK, and Alternative maps to UnitOfMeasureSet, whose key is
    /// AlternativeUnitOfMeasureSetFK.
    /// </summary>
    public UnitOfMeasureSet BaseUnitOfMeasureSet
    {
      get
      {
        return UnitOfMeasureSet1;
      }
      set
      {
        UnitOfMeasureSet1 = value;
      }
    }
    public UnitOfMeasureSet AlternativeUnitOfMeasureSet
    {
      get
      {
        return this.UnitOfMeasureSet;
      }
      set
      {
        this.UnitOfMeasureSet = value;
      }
    }
    #endregion

    /// <summary>
    /// Joins the item's part number, revision and description with " - ". For example, part "A100",
    /// no revision and description "Bracket" give "A100 - Bracket". With no Item the result is an
    /// empty string.
    /// </summary>
    public string PartNumberRevisionDescription
    {
      get
      {
        string result = string.Empty;
        Item item = Item;
        if(item != null)
        {
          // Null and empty parts are both skipped.
          if(item.PartNumber != null && item.PartNumber != string.Empty)
          {
            result += item.PartNumber;
          }
          if(item.Revision != null && item.Revision != string.Empty)
          {
            // The separator is added only when text already precedes it, so a missing part number
            // leaves no leading dash: revision "B" alone gives just "B".
            if(result != string.Empty)
            {
              result += " - ";
            }
            result += item.Revision;
          }
          if(item.Description != null && item.Description != string.Empty)
          {
            if(result != string.Empty)
            {
              result += " - ";
            }
            result += item.Description;
          }
        }
        return result;
      }
    }

    public User AssignedEstimator
    {
      get
      {
        return User;
      }
      set
      {
        User = value;
      }
    }

    /// <summary>
    /// Has no Column attribute, so LINQ to SQL neither loads nor saves it, and setting it raises no
    /// change events. It reads 0 until it is set.
    /// </summary>
    public decimal FreightCost
    {
      get;
      set;
    }

    /// <summary>
    /// Returns 0 when there is no Item or the Item's Weight is null.
    /// </summary>
    public decimal Weight
    {
      get
      {
        decimal weight = 0;
        Item item = Item;
        if(item != null)
        {
          if(item.Weight != null)
          {
            weight = item.Weight.Value;
          }
        }
        return weight;
      }
    }

    /// <summary>
    /// Quantity times Weight, with a null Quantity read as 0. For example, Quantity 12.5 with an
    /// item weight of 2 gives 25, and a missing Item gives 0.
    /// </summary>
    public decimal ExtendedWeight
    {
      get
      {
        decimal extendedWeight = 0;
        if(this.Quantity != null)
        {
          extendedWeight = Quantity.Value;
        }
        return extendedWeight * this.Weight;
      }
    }

    #region sales
      /// <summary>
      /// Assigning a new list also replaces the delete list, which becomes empty, or null when the
      /// new list is null. After a null assignment the add and delete methods below dereference
      /// null.
      /// </summary>
      public ObservableCollection<RequestForQuoteLineQuantity>
          RequestForQuoteLineQuantityList
      {
          get
          {
              return _requestForQuoteLineQuantityList;
          }
          set
          {
              _requestForQuoteLineQuantityList = value;
              if (_requestForQuoteLineQuantityList != null)
              {
                  _deleteRequestForQuoteLineQuantityList
                     = new ObservableCollection<RequestForQuoteLineQuantity>();
              }
              else
              {
                  _deleteRequestForQuoteLineQuantityList = null;
              }
          }
      }
      /// <summary>
      /// Read-only view of the quantities gathered for deletion since the working list was last
      /// assigned.
      /// </summary>
      public ObservableCollection<RequestForQuoteLineQuantity>
            DeleteRequestForQuoteLineQuantityList
      {
          get
          {
              return _deleteRequestForQuoteLineQuantityList;
          }
      }

      /// <summary>
      /// Adds to the working list only. The RequestForQuoteLineQuantities EntitySet is not touched.
      /// </summary>
      public void AddRequestForQuoteLineQuantity
       (RequestForQuoteLineQuantity requestForQuoteLineQuantity)
      {
          this.RequestForQuoteLineQuantityList.Add(requestForQuoteLineQuantity);
      }
      public void ReplaceRequestForQuoteLineQuantity
          (
            RequestForQuoteLineQuantity oldRequestForQuoteLineQuantity,
            RequestForQuoteLineQuantity newRequestForQuoteLineQuantity)
      {
          // IndexOf returns -1 when the old quantity is not in the working list, and RemoveAt(-1)
          // then throws ArgumentOutOfRangeException. Callers must pass an item taken from the
          // list.
          int requestForQuoteLineQualtityIndex = this.RequestForQuoteLineQuantityList.IndexOf(oldRequestForQuoteLineQuantity);
          this.RequestForQuoteLineQuantityList.RemoveAt(requestForQuoteLineQualtityIndex);
          // An unsaved quantity, one whose Id is 0, is also taken out of the EntitySet, whose
          // detach callback clears its back-reference. Quantities that already have a key stay in
          // the EntitySet.
          if (oldRequestForQuoteLineQuantity.Id == 0
              && this.RequestForQuoteLineQuantities != null)
          {
              this.RequestForQuoteLineQuantities.Remove(oldRequestForQuoteLineQuantity);
          }
          // Inserting at the saved index keeps the position. Replacing the second of three breaks
          // leaves the new one second.
          this.RequestForQuoteLineQuantityList.Insert(requestForQuoteLineQualtityIndex, newRequestForQuoteLineQuantity);
      }
      public void DeleteRequestForQuoteLineQuantity
          (RequestForQuoteLineQuantity requestForQuoteLineQuantity)
      {
          // The quantity is recorded for deletion first, whether or not it has an Id. The later
          // Remove returns false without error when the item is absent, so a stray item is still
          // recorded.
          this.DeleteRequestForQuoteLineQuantityList.Add(requestForQuoteLineQuantity);
          this.RequestForQuoteLineQuantityList.Remove(requestForQuoteLineQuantity);
          // Unsaved quantities, with Id 0, are also dropped from the EntitySet, the same way as in
          // ReplaceRequestForQuoteLineQuantity.
          if (requestForQuoteLineQuantity.Id == 0
              && this.RequestForQuoteLineQuantities != null)
          {
              this.RequestForQuoteLineQuantities.Remove(requestForQuoteLineQuantity);
          }
      }
      public void DeleteAllRequestForQuoteLineQuantity()
      {
          // Walks backwards because each call removes the current item. With three items the
          // indices visited are 2, 1 and 0, and none is skipped as the list shrinks.
          for (int index = RequestForQuoteLineQuantityList.Count - 1; index >= 0; index--)
          {
              RequestForQuoteLineQuantity requestForQuoteLineQuantity = RequestForQuoteLineQuantityList[index];
              DeleteRequestForQuoteLineQuantity(requestForQuoteLineQuantity);
          }
      }

      /// <summary>
      /// Like the quantity list, assigning it resets DeletedKitList to a new empty list, or to null
      /// when the value is null.
      /// </summary>
      public ObservableCollection<Kit>
          KitList
      {
          get
          {
              return _kitList;
          }
          set
          {
              _kitList = value;
              if (_kitList != null)
              {
                  _deletedKitList
                     = new ObservableCollection<Kit>();
              }
              else
              {
                  _deletedKitList = null;
              }
          }
      }
      /// <summary>
      /// Kits gathered through DeleteKit since KitList was last assigned.
      /// </summary>
      public ObservableCollection<Kit>
            DeletedKitList
      {
          get
          {
              return _deletedKitList;
          }
      }

      /// <summary>
      /// Adds to the working list only, leaving the Kits EntitySet unchanged.
      /// </summary>
      public void AddKit
       (Kit kit)
      {
          this.KitList.Add(kit);
      }
      public void ReplaceKit
          (
            Kit oldKit,
            Kit newKit)
      {
          // Like the quantity version, IndexOf gives -1 for a kit not in KitList, and RemoveAt
          // then throws ArgumentOutOfRangeException.
          int index = this.KitList.IndexOf(oldKit);
          this.KitList.RemoveAt(index);
          if (oldKit.Id == 0
              && this.KitList != null)
          {
              this.KitList.Remove(oldKit);
          }
          // The new kit takes the old kit's position in KitList.
          this.KitList.Insert(index, newKit);
      }
      public void DeleteKit
          (Kit kit)
      {
          // Records the kit in DeletedKitList, then removes it from KitList. The Kits EntitySet is
          // left as it is.
          this.DeletedKitList.Add(kit);
          this.KitList.Remove(kit);
          if (kit.Id == 0
              && this.KitList != null)
          {
              this.KitList.Remove(kit);
          }
      }
      #endregion
    #endregion

    /// <summary>
    /// Shown by the line dialog: the line's own last update (not mapped) and that of its quote.
    /// </summary>
    public DateTime? LastDateUpdated { get; set; }
    public DateTime? QuoteLastUpdateDate
    {
      get { return this.Quote != null ? this.Quote.LastUpdateDateStamp : (DateTime?)null; }
    }
  }
}
