/*
 * Holds one line of a quote's assembly tree as a LINQ to SQL entity mapped to the
 * dbo.QuoteAssembly table. A line counts as an operation when OperationFK is set, otherwise as a
 * nested quote when ItemQuote is set, otherwise as an item line. Read-only properties derive
 * display text, weights and stock counts from the linked Item or ItemQuote. Rates are copied in
 * with CopyFromOperation or CopyRateFromOperation, and the sell rates are then computed from those
 * columns. Setup and run formula variables live in two observable lists, each paired with a
 * deleted list that is reset whenever its list is replaced. CalculateSetup evaluates the setup
 * formula with those variables and the supplied lookup table values, then stores time, cost and
 * price.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq;
using Lorrania.BusinessObjects.Calculation;
using Lorrania.BusinessObjects.Enums;

namespace Lorrania.BusinessObjects
{
	[Table(Name = "dbo.QuoteAssembly")]
	public partial class QuoteAssembly : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
        private List<QuoteAssemblyQuantity> _quoteAssemblyQuantityList;
        private List<QuoteAssembly> _quoteBillOfMaterialAssemblyList;
        private List<QuoteAssembly> _quoteOperationAssemblyList;

        private int _QuoteAssemblyPK;
        private int? _QuoteFK;
        private int? _ParentQuoteAssemblyFK;
        private int? _ParentQuoteFK;
        private int? _OperationFK;
        private int? _SetupFormulaFK;
        private int? _RunFormulaFK;
        private int? _ItemFK;
        private int? _PartyFK;
        private int? _ItemQuoteFK;
        private int? _UnitOfMeasureSetFK;
        private int? _CalculationTypeFK;
        private int? _RequestForQuoteLineFK;
        private bool? _Tool;
        private int? _SequenceNumber;
        private decimal? _BatchSize;
        private decimal? _SetupTime;
        private decimal? _SetupLaborCost;
        private decimal? _SetupEquipmentCharge;
        private decimal? _SetupCost;
        private decimal? _SetupPrice;
        private decimal? _SetupOperationProfitRate;
        private decimal? _SetupOperationOverHeadRate;
        private int? _SetupEmployees;
        private decimal? _SetupEmployeeRate;
        private decimal? _SetupEmployeeOverHeadRate;
        private decimal? _SetupMarkupPercentage;
        private string _SetupFormula;
        private decimal? _RunTime;
        private decimal? _RunLaborCost;
        private decimal? _RunEquipmentCharge;
        private decimal? _RunCost;
        private decimal? _RunPrice;
        private decimal? _RunOperationProfitRate;
        private decimal? _RunOperationOverHeadRate;
        private int? _RunEmployees;
        private decimal? _RunEmployeeRate;
        private decimal? _RunEmployeeOverHeadRate;
        private decimal? _RunMarkupPercentage;
        private string _RunFormula;
        private bool? _UnattendedOperation;
        private decimal? _UnattendedPercentage;
        private bool? _DoNotUseDeliverySchedule;
        private decimal? _VendorUnit;
        private string _DrawingNumber;
        private string _MarkNumber;
        private bool? _GrainDirection;
        private decimal? _Thickness;
        private decimal? _Tolerance;
        private decimal? _WeightFactor;
        private decimal? _StockWidth;
        private decimal? _StockLength;
        private int? _LeadTime;
        private decimal? _SetupCharge;
        private decimal? _MinimumCharge;
        private decimal? _PartWidth;
        private decimal? _PartLength;
        private decimal? _PartsRequired;
        private decimal? _QuantityRequired;
        private decimal? _QuantityPerInverse;
        private decimal? _EstimatedAmount;
        private decimal? _SquareInchesOrLbsEstimate;
        private decimal? _MinimumPiecePrice;
        private decimal? _BlankWidth;
        private decimal? _BlankLength;
        private decimal? _PartsPerBlank;
        private decimal? _PartsPerBlankScrapPercentage;
        private decimal? _SafetyStockWidth;
        private decimal? _SafetyStockLength;
        private decimal? _ShippingCharge;
        private int? _DaysOut;
        private decimal? _OveragePercentage;
        private bool? _AgainstGrain;
        private bool? _DoubleSided;
        private bool? _CertificationsRequired;
        private string _Comment;
        private bool? _NonAmortizedItem;
        private decimal? _Quantity1;
        private decimal? _Price1;
        private decimal? _MarkupPercentage1;
        private decimal? _Quantity2;
        private decimal? _Price2;
        private decimal? _MarkupPercentage2;
        private decimal? _Quantity3;
        private decimal? _Price3;
        private decimal? _MarkupPercentage3;
        private decimal? _Quantity4;
        private decimal? _Price4;
        private decimal? _MarkupPercentage4;
        private decimal? _Quantity5;
        private decimal? _Price5;
        private decimal? _MarkupPercentage5;
        private decimal? _Quantity6;
        private decimal? _Price6;
        private decimal? _MarkupPercentage6;
        private decimal? _Quantity7;
        private decimal? _Price7;
        private decimal? _MarkupPercentage7;
        private decimal? _Quantity8;
        private decimal? _Price8;
        private decimal? _MarkupPercentage8;
        private DateTime? _GoodUntil;
        private decimal? _PieceWeight;
        private decimal? _CustomPieceWeight;
        private bool? _Pull;
        private int? _ProductItem;
        private int? _ProductOrder;
        private decimal? _PieceCost;
        private decimal? _PiecePrice;
        private int? _StockPieces;
        private decimal? _StockPiecesScrapPercentage;
        private bool? _NotIncludeInPiecePrice;
        private bool? _Lock;
        private decimal? _FabricationQuantity1;
        private decimal? _FabricationQuantity2;
        private decimal? _FabricationQuantity3;
        private decimal? _FabricationQuantity4;
        private decimal? _FabricationQuantity5;
        private decimal? _ConcurrentSetups1;
        private decimal? _ConcurrentSetups2;
        private decimal? _ConcurrentSetups3;
        private decimal? _ConcurrentSetups4;
        private decimal? _ConcurrentSetups5;
        private string _CountryOfOrigin;
        private Binary _LastAccess;
        /// <summary>
        /// LINQ to SQL associations: the EntitySet fields hold child collections and the EntityRef
        /// fields hold single related rows. The numbered ones get their roles only through the
        /// aliases below: OperationFormula1 is the setup formula, OperationFormula the run formula,
        /// Quote the item quote, Quote1 the parent quote, Quote2 the master quote and
        /// QuoteAssembly1 the parent assembly.
        /// </summary>
        private EntitySet<QuoteAssembly> _QuoteAssemblies;
        private EntitySet<QuoteAssemblyFormulaVariable> _QuoteAssemblyFormulaVariables;
        private EntitySet<QuoteAssemblyMachine> _QuoteAssemblyMachines;
        private EntityRef<CalculationType> _CalculationType;
        private EntityRef<Item> _Item;
        private EntityRef<Operation> _Operation;
        private EntityRef<OperationFormula> _OperationFormula;
        private EntityRef<OperationFormula> _OperationFormula1;
        private EntityRef<Party> _Party;
        private EntityRef<Quote> _Quote;
        private EntityRef<Quote> _Quote1;
        private EntityRef<Quote> _Quote2;
        private EntityRef<QuoteAssembly> _QuoteAssembly1;
        private EntityRef<RequestForQuoteLine> _RequestForQuoteLine;
        private EntityRef<UnitOfMeasureSet> _UnitOfMeasureSet;

        /// <summary>
        /// Maps the base-class identity onto the primary key, so code working through
        /// BusinessEntityBase reads and writes QuoteAssemblyPK.
        /// </summary>
        public override int Id
        {
            get
            {
                return QuoteAssemblyPK;
            }
            set
            {
                QuoteAssemblyPK = value;
            }
        }

        /// <summary>
        /// Presents the nullable GrainDirection column as the GrainDirectionType enum, with the
        /// conversion both ways left to GrainDirectionTypeUtil.
        /// </summary>
        public GrainDirectionType GrainDirectionType
        {
            get
            {
                return GrainDirectionTypeUtil.ConvertToGrainDirection(this.GrainDirection);
            }
            set
            {
                GrainDirection = GrainDirectionTypeUtil.ConvertToBool(value);
            }
        }

        /// <summary>
        /// Picks which quantity column counts as required: PartsRequired when the linked item's
        /// type code is 002, and QuantityRequired in every other case, including when there is no
        /// Item or it has no ItemType. Either value may be null and is returned as is.
        /// </summary>
        public decimal? QuoteAssemblyQuantityRequired
        {
            get
            {
                if (Item != null)
                {
                    if (Item.ItemType != null && Item.ItemType.Code == "002")
                    {
                        return PartsRequired;
                    }
                }

                return QuantityRequired;
            }
        }

        /// <summary>
        /// Alias over the Quote2 association, so callers need not know which numbered reference
        /// holds the master quote.
        /// </summary>
        public Quote MasterQuote
        {
            get
            {
                return Quote2;
            }
            set
            {
                Quote2 = value;
            }
        }
        /// <summary>
        /// Alias over the self-referencing QuoteAssembly1 association that links this line to the
        /// line above it.
        /// </summary>
        public QuoteAssembly ParentQuoteAssembly
        {
            get
            {
                return QuoteAssembly1;
            }
            set
            {
                QuoteAssembly1 = value;
            }
        }
        /// <summary>
        /// Alias over the Quote1 association.
        /// </summary>
        public Quote ParentQuote
        {
            get
            {
                return Quote1;
            }
            set
            {
                Quote1 = value;
            }
        }

        /// <summary>
        /// Alias over the Quote association. Together with OperationFK, it decides how a line is
        /// classified.
        /// </summary>
        public Quote ItemQuote
        {
            get
            {
                return this.Quote;
            }
            set
            {
                this.Quote = value;
            }
        }

        /// <summary>
        /// A line counts as an operation as soon as OperationFK has a value, whether or not the
        /// Operation reference has been loaded.
        /// </summary>
        public bool IsQuoteAssemblyOperation
        {
            get
            {
                return this.OperationFK != null;
            }
        }

        /// <summary>
        /// Operation lines are excluded first, so a row with both an OperationFK and an item quote
        /// is still treated as an operation.
        /// </summary>
        public bool IsQuoteAssemblyQuote
        {
            get
            {
                return ((!this.IsQuoteAssemblyOperation) && this.ItemQuote != null);
            }
        }

        /// <summary>
        /// True only when the linked Item has an ItemType whose code is 007. An item quote line is
        /// never tooling here, because only Item is checked.
        /// </summary>
        public bool IsTooling
        {
            get
            {
                return (this.Item != null && this.Item.ItemType != null && this.Item.ItemType.Code == "007");
            }
        }

        /// <summary>
        /// Builds the part number shown for the line. A nested quote prefers the quote's own
        /// PartNumber, falls back to its item's PartNumber, then appends positive stock dimensions
        /// rounded to three places; for example, part AB-1 with width 12.3456 and length 48 gives
        /// "AB-1 12.346 x 48". Other lines use the Item's PartNumberExtend. With neither, the
        /// result is empty.
        /// </summary>
        public string Number
        {
            get
            {
                string result = string.Empty;

                if (this.IsQuoteAssemblyQuote)
                {
                    if (this.ItemQuote.PartNumber != null)
                    {
                        result = this.ItemQuote.PartNumber;
                    }
                    else if (this.ItemQuote.Item != null)
                    {
                        result = this.ItemQuote.Item.PartNumber;
                    }
                    // Zero and negative dimensions are treated like null and skipped. A single
                    // positive dimension is appended alone. If no part number was found, the
                    // dimensions still follow a leading space.
                    if (this.StockWidth != null && this.StockWidth > 0 && this.StockLength != null && this.StockLength > 0)
                    {
                        result = result + " " + Math.Round((decimal)this.StockWidth, 3) + " x " + Math.Round((decimal)this.StockLength, 3);
                    }
                    else if (this.StockWidth != null && this.StockWidth > 0)
                    {
                        result = result + " " + Math.Round((decimal)this.StockWidth, 3);
                    }
                    else if (this.StockLength != null && this.StockLength > 0)
                    {
                        result = result + " " + Math.Round((decimal)this.StockLength, 3);
                    }
                }
                else if (this.Item != null)
                {
                    result = this.Item.PartNumberExtend;
                }

                return result;
            }
        }

        /// <summary>
        /// Uses the same precedence as Number: a nested quote takes its description only from the
        /// quote's Item, and any other line takes it from its own Item. The result is empty when no
        /// item is linked.
        /// </summary>
        public string Description
        {
            get
            {
                string result = string.Empty;

                if (this.IsQuoteAssemblyQuote)
                {
                    if (this.ItemQuote.Item != null)
                    {
                        result = this.ItemQuote.Item.Description;
                    }
                }
                else if (this.Item != null)
                {
                    result = this.Item.Description;
                }

                return result;
            }
        }

        /// <summary>
        /// Formats operation lines as sequence and name; sequence 20 and operation Cut give "20 |
        /// Cut". A missing sequence leaves " | Cut", and a missing or empty name leaves just "20".
        /// Non-operation lines get an empty string.
        /// </summary>
        public string SequenceNumberAndOperationDescription
        {
            get
            {
                if (IsQuoteAssemblyOperation)
                {
                    String result = "";
                    if (SequenceNumber != null)
                    {
                        result += SequenceNumber.ToString();
                    }
                    if (Operation != null)
                    {
                        String name = Operation.Name;
                        if (name != null && name.Length > 0)
                        {
                            result += " | " + name;
                        }
                    }
                    return result;
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// The setup formula lives in the OperationFormula1 association. CopyFromOperation sets it
        /// through this alias.
        /// </summary>
        public OperationFormula SetupOperationFormula
        {
            get
            {
                return this.OperationFormula1;
            }
            set
            {
                this.OperationFormula1 = value;
            }
        }
        /// <summary>
        /// The run formula lives in the OperationFormula association. CopyFromOperation sets it
        /// through this alias.
        /// </summary>
        public OperationFormula RunOperationFormula
        {
            get
            {
                return this.OperationFormula;
            }
            set
            {
                this.OperationFormula = value;
            }
        }

        /// <summary>
        /// Set by CalculateSetupOperationSellRate or directly. The setter raises the changing
        /// notification before the assignment and the changed notification after it.
        /// </summary>
        private decimal _SetupOperationSellRate;
        public decimal SetupOperationSellRate
        {
            get { return _SetupOperationSellRate; }
            set
            {
                SendPropertyChanging();
                _SetupOperationSellRate = value;
                SendPropertyChanged("SetupOperationSellRate");
            }
        }

        /// <summary>
        /// Adds the profit rate and the operation overhead rate to the employee count times the sum
        /// of employee rate and employee overhead rate, treating every null as 0. Example: profit
        /// 10, overhead 5, and 2 employees at rate 20 with overhead 8 give 10 + 5 + 2 × 28 = 71. It
        /// only reads the current column values, so it must run after rates are copied in.
        /// </summary>
        public void CalculateSetupOperationSellRate()
        {
            decimal previousSetupOperationProfitRate = 0;
            if (this.SetupOperationProfitRate != null)
            {
                previousSetupOperationProfitRate = (decimal)this.SetupOperationProfitRate;
            }
            decimal previousSetupOperationOverHeadRate = 0;
            if (this.SetupOperationOverHeadRate != null)
            {
                previousSetupOperationOverHeadRate = (decimal)this.SetupOperationOverHeadRate;
            }
            decimal previousSetupEmployees = 0;
            if (this.SetupEmployees != null)
            {
                previousSetupEmployees = this.SetupEmployees.Value;
            }
            decimal previousSetupEmployeeRate = 0;
            if (this.SetupEmployeeRate != null)
            {
                previousSetupEmployeeRate = (decimal)this.SetupEmployeeRate;
            }
            decimal previousSetupEmployeeOverHeadRate = 0;
            if (this.SetupEmployeeOverHeadRate != null)
            {
                previousSetupEmployeeOverHeadRate = (decimal)this.SetupEmployeeOverHeadRate;
            }

            SetupOperationSellRate = previousSetupOperationProfitRate + previousSetupOperationOverHeadRate + previousSetupEmployees * (previousSetupEmployeeRate + previousSetupEmployeeOverHeadRate);
        }

  
        /// <summary>
        /// Run counterpart of the setup sell rate, filled by CalculateRunOperationSellRate and
        /// raising the same change notifications.
        /// </summary>
        private decimal _RunOperationSellRate;
        public decimal RunOperationSellRate
        {
            get { return _RunOperationSellRate; }
            set
            {
                SendPropertyChanging();
                _RunOperationSellRate = value;
                SendPropertyChanged("RunOperationSellRate");
            }
        }

        /// <summary>
        /// Applies the setup sell rate formula to the run columns: profit + overhead + employees ×
        /// (employee rate + employee overhead), with nulls as 0. For example, 0 profit, 12 overhead
        /// and no employees give 12, because the employee term drops out.
        /// </summary>
        public void CalculateRunOperationSellRate()
        {
            decimal previousRunOperationProfitRate = 0;
            if (this.RunOperationProfitRate != null)
            {
                previousRunOperationProfitRate = (decimal)this.RunOperationProfitRate;
            }
            decimal previousRunOperationOverHeadRate = 0;
            if (this.RunOperationOverHeadRate != null)
            {
                previousRunOperationOverHeadRate = (decimal)this.RunOperationOverHeadRate;
            }
            decimal previousRunEmployees = 0;
            if (this.RunEmployees != null)
            {
                previousRunEmployees = this.RunEmployees.Value;
            }
            decimal previousRunEmployeeRate = 0;
            if (this.RunEmployeeRate != null)
            {
                previousRunEmployeeRate = (decimal)this.RunEmployeeRate;
            }
            decimal previousRunEmployeeOverHeadRate = 0;
            if (this.RunEmployeeOverHeadRate != null)
            {
                previousRunEmployeeOverHeadRate = (decimal)this.RunEmployeeOverHeadRate;
            }

            RunOperationSellRate = previousRunOperationProfitRate + previousRunOperationOverHeadRate + previousRunEmployees * (previousRunEmployeeRate + previousRunEmployeeOverHeadRate);
        }

        /// <summary>
        /// Total weight of the line. With an Item of type code 002, it multiplies PieceWeight by
        /// PartsRequired. With any other Item, it multiplies the item's Weight by QuantityRequired.
        /// Without an Item, it uses the item quote's item Weight times QuantityRequired, and with
        /// neither it is 0. Any missing factor counts as 0, so weight 2.5 with 40 required gives
        /// 100, but a null weight gives 0. Unlike Number, this checks Item before ItemQuote.
        /// </summary>
        public decimal WeightOfPieces
        {
            get
            {
                decimal result = 0;
                if (this.Item != null)
                {
                    if (this.Item.ItemType != null && this.Item.ItemType.Code == "002")
                    {
                        decimal weight = 0;
                        if (this.PieceWeight != null)
                        {
                            weight = (decimal)this.PieceWeight;
                        }
                        decimal parts = 0;
                        if (this.PartsRequired != null)
                        {
                            parts = (decimal)this.PartsRequired;
                        }

                        result = weight * parts;
                    }
                    else
                    {
                        decimal weight = 0;
                        if (this.Item.Weight != null)
                        {
                            weight = (decimal)this.Item.Weight;
                        }
                        decimal quantityRequired = 0;
                        if (this.QuantityRequired != null)
                        {
                            quantityRequired = (decimal)this.QuantityRequired;
                        }

                        result = weight * quantityRequired;
                    }
                }
                else if (this.ItemQuote != null)
                {
                    decimal weight = 0;
                    if (this.ItemQuote.Item != null && this.ItemQuote.Item.Weight != null)
                    {
                        weight = (decimal)this.ItemQuote.Item.Weight;
                    }
                    decimal quantityRequired = 0;
                    if (this.QuantityRequired != null)
                    {
                        quantityRequired = (decimal)this.QuantityRequired;
                    }

                    result = weight * quantityRequired;
                }

                return result;
            }
        }

        /// <summary>
        /// Divides WeightOfPieces by VendorUnit without rounding, so 100 / 40 gives 2.5 stock
        /// pieces. A null or zero VendorUnit returns 0 instead of dividing.
        /// </summary>
        public decimal StockPiecesRequired
        {
            get
            {
                decimal stockPiecesRequired = 0;

                decimal vendorUnit = 0;
                if (this.VendorUnit != null)
                {
                    vendorUnit = (decimal)this.VendorUnit;
                }
                if (vendorUnit != 0)
                {
                    stockPiecesRequired = this.WeightOfPieces / vendorUnit;
                }

                return stockPiecesRequired;
            }
        }

        /// <summary>
        /// Concatenates sequence and operation name as "20 - Cut". Unlike
        /// SequenceNumberAndOperationDescription, it reads Operation.Name without a null check, so
        /// it needs a loaded Operation.
        /// </summary>
        public string OperationName
        {
            get
            {
                return this.SequenceNumber.ToString() + " - " + this.Operation.Name;
            }
        }

        /// <summary>
        /// Read on the source entity by CopyWithOutPKFrom to decide whether formula variables are
        /// copied along with the columns.
        /// </summary>
        public bool IncludeQuoteAssemblyFormulaVariableWhenCopy { get; set; }

        /// <summary>
        /// Copies the base fields first, and the argument is expected to be a QuoteAssembly. When
        /// the source's flag is set, both variable lists are replaced with fresh ones, which also
        /// resets their deleted lists. They are then filled with copies of the source's setup and
        /// run variables. Each copy is taken without its key, pointed at this assembly and marked
        /// IsChanged before being added.
        /// </summary>
        public override void CopyWithOutPKFrom(BusinessEntityBase e)
        {
            base.CopyWithOutPKFrom(e);

            QuoteAssembly sourceQuoteAssembly = e as QuoteAssembly;
            if (sourceQuoteAssembly.IncludeQuoteAssemblyFormulaVariableWhenCopy)
            {
                this.SetupQuoteAssemblyFormulaVariableList = new ObservableCollection<QuoteAssemblyFormulaVariable>();
                this.RunQuoteAssemblyFormulaVariableList = new ObservableCollection<QuoteAssemblyFormulaVariable>();

                int j = sourceQuoteAssembly.SetupQuoteAssemblyFormulaVariableList.Count;
                for (int i = 0; i < j; i++)
                {
                    QuoteAssemblyFormulaVariable quoteAssemblyFormulaVariable = new QuoteAssemblyFormulaVariable();
                    quoteAssemblyFormulaVariable.CopyWithOutPKFrom(sourceQuoteAssembly.SetupQuoteAssemblyFormulaVariableList[i]);
                    quoteAssemblyFormulaVariable.QuoteAssembly = this;
                    quoteAssemblyFormulaVariable.IsChanged = true;
                    this.AddSetupQuoteAssemblyFormulaVariable(quoteAssemblyFormulaVariable);
                }
                j = sourceQuoteAssembly.RunQuoteAssemblyFormulaVariableList.Count;
                for (int i = 0; i < j; i++)
                {
                    QuoteAssemblyFormulaVariable quoteAssemblyFormulaVariable = new QuoteAssemblyFormulaVariable();
                    quoteAssemblyFormulaVariable.CopyWithOutPKFrom(sourceQuoteAssembly.RunQuoteAssemblyFormulaVariableList[i]);
                    quoteAssemblyFormulaVariable.QuoteAssembly = this;
                    quoteAssemblyFormulaVariable.IsChanged = true;
                    this.AddRunQuoteAssemblyFormulaVariable(quoteAssemblyFormulaVariable);
                }
            }
        }

        #region Setup QuoteAssemblyFormulaVariable

        /// <summary>
        /// Replacing the setup list also replaces its deleted list: with a new empty one when a
        /// list is assigned, or with null when the list is cleared. Deletions recorded against the
        /// previous list are therefore dropped. The add and delete methods need this list assigned
        /// first.
        /// </summary>
        public ObservableCollection<QuoteAssemblyFormulaVariable> SetupQuoteAssemblyFormulaVariableList
        {
            get
            {
                return this._setupQuoteAssemblyFormulaVariableList;
            }
            set
            {
                this._setupQuoteAssemblyFormulaVariableList = value;
                if (this._setupQuoteAssemblyFormulaVariableList != null)
                {
                    this._deletedSetupQuoteAssemblyFormulaVariableList = new ObservableCollection<QuoteAssemblyFormulaVariable>();
                }
                else
                {
                    this._deletedSetupQuoteAssemblyFormulaVariableList = null;
                }
            }
        }

        public ObservableCollection<QuoteAssemblyFormulaVariable> DeletedSetupQuoteAssemblyFormulaVariableList
        {
            get
            {
                return this._deletedSetupQuoteAssemblyFormulaVariableList;
            }
        }

        public void AddSetupQuoteAssemblyFormulaVariable(QuoteAssemblyFormulaVariable quoteAssemblyFormulaVariable)
        {
            this.SetupQuoteAssemblyFormulaVariableList.Add(quoteAssemblyFormulaVariable);
        }

        /// <summary>
        /// Records the variable in the deleted list and removes it from the visible list. A
        /// variable whose Id is still 0 is also removed from the QuoteAssemblyFormulaVariables
        /// association. Variables with a nonzero Id stay there and are tracked only through the
        /// deleted list.
        /// </summary>
        public void DeleteSetupQuoteAssemblyFormulaVariable(QuoteAssemblyFormulaVariable quoteAssemblyFormulaVariable)
        {
            this.DeletedSetupQuoteAssemblyFormulaVariableList.Add(quoteAssemblyFormulaVariable);
            this.SetupQuoteAssemblyFormulaVariableList.Remove(quoteAssemblyFormulaVariable);
            if (quoteAssemblyFormulaVariable.Id == 0)
            {
                if (this.QuoteAssemblyFormulaVariables != null)
                {
                    this.QuoteAssemblyFormulaVariables.Remove(quoteAssemblyFormulaVariable);
                }
            }
        }

        #endregion

        #region Run QuoteAssemblyFormulaVariable

        /// <summary>
        /// Run counterpart of the setup list; assigning it resets
        /// DeletedRunQuoteAssemblyFormulaVariableList in the same way.
        /// </summary>
        public ObservableCollection<QuoteAssemblyFormulaVariable> RunQuoteAssemblyFormulaVariableList
        {
            get
            {
                return this._runQuoteAssemblyFormulaVariableList;
            }
            set
            {
                this._runQuoteAssemblyFormulaVariableList = value;
                if (this._runQuoteAssemblyFormulaVariableList != null)
                {
                    this._deletedRunQuoteAssemblyFormulaVariableList = new ObservableCollection<QuoteAssemblyFormulaVariable>();
                }
                else
                {
                    this._deletedRunQuoteAssemblyFormulaVariableList = null;
                }
            }
        }

        public ObservableCollection<QuoteAssemblyFormulaVariable> DeletedRunQuoteAssemblyFormulaVariableList
        {
            get
            {
                return this._deletedRunQuoteAssemblyFormulaVariableList;
            }
        }

        public void AddRunQuoteAssemblyFormulaVariable(QuoteAssemblyFormulaVariable quoteAssemblyFormulaVariable)
        {
            this.RunQuoteAssemblyFormulaVariableList.Add(quoteAssemblyFormulaVariable);
        }

        /// <summary>
        /// Repeats the setup delete steps on the run lists. Both delete methods remove unsaved
        /// variables from the same QuoteAssemblyFormulaVariables association.
        /// </summary>
        public void DeleteRunQuoteAssemblyFormulaVariable(QuoteAssemblyFormulaVariable quoteAssemblyFormulaVariable)
        {
            this.DeletedRunQuoteAssemblyFormulaVariableList.Add(quoteAssemblyFormulaVariable);
            this.RunQuoteAssemblyFormulaVariableList.Remove(quoteAssemblyFormulaVariable);
            if (quoteAssemblyFormulaVariable.Id == 0)
            {
                if (this.QuoteAssemblyFormulaVariables != null)
                {
                    this.QuoteAssemblyFormulaVariables.Remove(quoteAssemblyFormulaVariable);
                }
            }
        }

        #endregion

        /// <summary>
        /// Pulls the formulas, formula text, standard rates and unattended settings from an
        /// operation, and a null operation leaves everything unchanged. The formula references are
        /// overwritten even with null, but formula text is copied only from a non-null formula. An
        /// old SetupFormula or RunFormula string can therefore outlive a null formula reference.
        /// </summary>
        public void CopyFromOperation(Operation operation)
        {
            if (operation == null)
            {
                return;
            }

            this.SetupOperationFormula = operation.SetupOperationFormula;
            if (operation.SetupOperationFormula != null)
            {
                this.SetupFormula = operation.SetupOperationFormula.Formula;
            }
            this.RunOperationFormula = operation.RunOperationFormula;
            if (operation.RunOperationFormula != null)
            {
                this.RunFormula = operation.RunOperationFormula.Formula;
            }
            // Copies only the standard rate set. The overload taking an OverheadRateType layers
            // per-type rates on top.
            this.CopyRateFromOperation(operation);
            // Null unattended values on the operation become false and 0 here, rather than being
            // copied as null.
            this.UnattendedOperation = operation.UnattendedOperation ?? false;
            this.UnattendedPercentage = operation.UnattendedPercentage ?? 0;
        }

        /// <summary>
        /// Code of the overhead rate type whose operation rates the assembly carries: 001 standard,
        /// 002 prototype, 003 production, 004 expedite; not mapped.
        /// </summary>
        public string OverheadRateTypeCode { get; set; }

        /// <summary>
        /// The operation's rates for the overhead rate type (standard when there is none).
        /// </summary>
        public void CopyRateFromOperation(Operation operation, OverheadRateType overheadRateType)
        {
            // The standard rates are copied first. Overhead rates, employee counts, employee
            // overhead and markups have no per-type variants here, so they always come from the
            // standard set; only profit and employee rates are overwritten below.
            this.CopyRateFromOperation(operation);
            // With no operation, the call returns before OverheadRateTypeCode is touched, so it
            // keeps its previous value.
            if (operation == null)
            {
                return;
            }

            // A null type, or a type with no code, falls back to 001, which no case matches, so
            // the standard rates stay. Any other unmatched code also keeps the standard rates but
            // is still stored in OverheadRateTypeCode. For 002 to 004, the per-type values replace
            // the standard ones even when they are null.
            this.OverheadRateTypeCode = overheadRateType != null && overheadRateType.Code != null ? overheadRateType.Code : "001";
            switch (this.OverheadRateTypeCode)
            {
                case "002":
                    this.SetupOperationProfitRate = operation.SetupOperationProfitRatePrototype;
                    this.SetupEmployeeRate = operation.SetupEmployeeRatePrototype;
                    this.RunOperationProfitRate = operation.RunOperationProfitRatePrototype;
                    this.RunEmployeeRate = operation.RunEmployeeRatePrototype;
                    break;
                case "003":
                    this.SetupOperationProfitRate = operation.SetupOperationProfitRateProduction;
                    this.SetupEmployeeRate = operation.SetupEmployeeRateProduction;
                    this.RunOperationProfitRate = operation.RunOperationProfitRateProduction;
                    this.RunEmployeeRate = operation.RunEmployeeRateProduction;
                    break;
                case "004":
                    this.SetupOperationProfitRate = operation.SetupOperationProfitRateExpedite;
                    this.SetupEmployeeRate = operation.SetupEmployeeRateExpedite;
                    this.RunOperationProfitRate = operation.RunOperationProfitRateExpedite;
                    this.RunEmployeeRate = operation.RunEmployeeRateExpedite;
                    break;
            }
        }

        /// <summary>
        /// Copies the twelve standard setup and run rate columns verbatim, nulls included. The sell
        /// rates are not recomputed here, so CalculateSetupOperationSellRate and
        /// CalculateRunOperationSellRate must run afterwards to reflect them.
        /// </summary>
        public void CopyRateFromOperation(Operation operation)
        {
            if (operation == null)
            {
                return;
            }

            this.SetupOperationProfitRate = operation.SetupOperationProfitRate;
            this.SetupOperationOverHeadRate = operation.SetupOperationOverHeadRate;
            this.SetupEmployees = operation.SetupEmployees;
            this.SetupEmployeeRate = operation.SetupEmployeeRate;
            this.SetupEmployeeOverHeadRate = operation.SetupEmployeeOverHeadRate;
            this.SetupMarkupPercentage = operation.SetupMarkupPercentage;

            this.RunOperationProfitRate = operation.RunOperationProfitRate;
            this.RunOperationOverHeadRate = operation.RunOperationOverHeadRate;
            this.RunEmployees = operation.RunEmployees;
            this.RunEmployeeRate = operation.RunEmployeeRate;
            this.RunEmployeeOverHeadRate = operation.RunEmployeeOverHeadRate;
            this.RunMarkupPercentage = operation.RunMarkupPercentage;
        }

        #region Calculation

        /// <summary>
        /// Recomputes the stored setup figures for quantity 1 and delivery 1. The setup time is
        /// computed first, then that same value is passed straight to the labor cost, equipment
        /// charge and price helpers, and the cost is built from labor and equipment. With both
        /// factors at 1, the time equals the evaluated formula times the concurrent setups matched
        /// for quantity 1.
        /// </summary>
        public void CalculateSetup(ObservableCollection<LookupTableValue> lookupTableValueList)
        {
            decimal deliveryDefaultValue = 1;
            decimal quantityDefaultValue = 1;

            decimal thisSetupTime = this.CalculateSetupTime(deliveryDefaultValue, quantityDefaultValue, lookupTableValueList);
            this.SetupTime = thisSetupTime;
            decimal setupLaborCost = this.CalculateSetupLaborCost(thisSetupTime);
            this.SetupLaborCost = setupLaborCost;
            decimal setupEquipmentCharge = this.CalculateSetupEquipmentCharge(thisSetupTime);
            this.SetupEquipmentCharge = setupEquipmentCharge;
            this.SetupCost = this.CalculateSetupCost(setupLaborCost, setupEquipmentCharge);
            this.SetupPrice = this.CalculateSetupPrice(thisSetupTime);
        }

        /// <summary>
        /// Builds a named variable list for the setup formula, evaluates SetupFormula with it, and
        /// scales the result: time = delivery × concurrent setups × formula value / quantity.
        /// Example: formula 12, delivery 1, 2 concurrent setups and quantity 4 give 1 × 2 × 12 / 4
        /// = 6. It returns 0 when the formula evaluates to null or the quantity is 0, and it needs
        /// SetupQuoteAssemblyFormulaVariableList to be assigned.
        /// </summary>
        public decimal CalculateSetupTime(decimal quantity, decimal delivery, ObservableCollection<LookupTableValue> lookupTableValueList)
        {
            decimal result = 0;

            List<KeyValuePair<String, decimal>> variableList = new List<KeyValuePair<string, decimal>>();

            int j = this.SetupQuoteAssemblyFormulaVariableList.Count;
            for (int i = 0; i < j; i++)
            {
                QuoteAssemblyFormulaVariable currentQuoteAssemblyFormulaVariable = this.SetupQuoteAssemblyFormulaVariableList[i];
                OperationFormulaVariable currentOperationFormulaVariable = currentQuoteAssemblyFormulaVariable.OperationFormulaVariable;
                // Variables without an OperationFormulaVariable, or with an empty name, are left
                // out, so the formula sees only named variables. A null name is not filtered here.
                if (!(currentOperationFormulaVariable == null ||
                    String.Empty == currentOperationFormulaVariable.Name))
                {
                    decimal currentValue = 0;

                    // A variable with a lookup value has its VariableValue overwritten from the
                    // lookup table. Without one, its entered VariableValue is used as is, or 0
                    // when that is null.
                    if (currentQuoteAssemblyFormulaVariable.VariableLookupValue != null)
                    {
                        LookupTable currentLookupTable = currentQuoteAssemblyFormulaVariable.VariableLookupTable;
                        if (currentLookupTable != null)
                        {
                            // Keeps only this variable's table entries, sorted highest LookupValue
                            // first, so the first entry not above the lookup value is the largest
                            // one at or below it. With entries 10→2, 20→5 and 30→8, a lookup value
                            // of 25 returns 5. A lookup value of 5 matches none, so the last
                            // entry, the smallest, is used and returns 2.
                            List<LookupTableValue> lookupTableValueFilteredList = lookupTableValueList.Where(lookupTableValue1 => (lookupTableValue1.LookupTableFK == currentLookupTable.Id)).OrderByDescending(lookupTableValue1 => lookupTableValue1.LookupValue).ToList<LookupTableValue>();

                            int j0 = lookupTableValueFilteredList.Count;
                            if (j0 > 0)
                            {
                                LookupTableValue topFilteredLookupTableValue = lookupTableValueFilteredList.Where(lookupTableValue1 => (lookupTableValue1.LookupValue <= currentQuoteAssemblyFormulaVariable.VariableLookupValue)).FirstOrDefault();
                                if (topFilteredLookupTableValue != null)
                                {
                                    currentValue = (decimal)topFilteredLookupTableValue.ReturnValue;
                                }
                                else
                                {
                                    topFilteredLookupTableValue = lookupTableValueFilteredList[j0 - 1];
                                    currentValue = (decimal)topFilteredLookupTableValue.ReturnValue;
                                }
                            }
                        }

                        // Written back even when the table is missing or has no entries, in which
                        // case the variable becomes 0.
                        currentQuoteAssemblyFormulaVariable.VariableValue = currentValue;
                    }

                    if (currentQuoteAssemblyFormulaVariable.VariableValue != null)
                    {
                        currentValue = (decimal)currentQuoteAssemblyFormulaVariable.VariableValue;
                    }

                    // Names are not checked for duplicates before being added.
                    variableList.Add(new KeyValuePair<string, decimal>(currentOperationFormulaVariable.Name, currentValue));
                }
            }

            object evaluationResult = Calculation.Calculation.Evaluate(this.SetupFormula, variableList);
            if (evaluationResult != null && quantity != 0)
            {
                // The evaluated object is turned into text and parsed back, so decimal.Parse reads
                // it with the current culture's number format.
                decimal setupTime = decimal.Parse(evaluationResult.ToString());
                // The concurrent setups factor is matched on the quantity passed in, which in
                // CalculateSetup is the default of 1.
                decimal concurrentSetups = this.FindMatchingConcurrentSetups(quantity);
                setupTime = delivery * concurrentSetups * setupTime / quantity;
                result = setupTime;
            }

            return result;
        }

        #endregion
	}
}
