/*
 * Maps one quote-assembly row to LINQ to SQL and prices its material, markup and machine setups
 * from the row's own nullable columns. CalculateMaterialUnitPrice first works out a total
 * stock-piece count and a vendor unit, feeds their product to FindMatchingPrice to pick a price
 * break, then applies a formula chosen by the calculation type code and the stock shape.
 * FindMatchingMarkup uses the same quantity breaks for markup. SortConcurrentMachiness compacts
 * and orders five numbered setup slots in place through reflection. A separate machine list, with
 * a companion deleted list, records adds, replacements and deletions apart from the mapped
 * EntitySet.
 */
namespace Lorrania.BusinessObjects
{
	#region Using Directives

	using System;
	using System.Reflection;
	using System.ComponentModel;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.Data.Linq;
	using System.Data.SqlClient;
	using System.Data.Common;
	using System.Data.Linq.Mapping;
	using System.Linq;
	using System.Linq.Expressions;

	using CysaVio;

	#endregion
	public partial class QuoteAssembly : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		#region Constructors

		/// <summary>
		/// Working lists kept apart from the mapped EntitySets; each deleted list collects items
		/// removed from its partner list so they can be handled later.
		/// </summary>
		private ObservableCollection<QuoteAssemblyFormulaVariable> _setupQuoteAssemblyFormulaVariableList = new ObservableCollection<QuoteAssemblyFormulaVariable>();
		private ObservableCollection<QuoteAssemblyFormulaVariable> _deletedSetupQuoteAssemblyFormulaVariableList = new ObservableCollection<QuoteAssemblyFormulaVariable>();
		private ObservableCollection<QuoteAssemblyFormulaVariable> _runQuoteAssemblyFormulaVariableList = new ObservableCollection<QuoteAssemblyFormulaVariable>();
		private ObservableCollection<QuoteAssemblyFormulaVariable> _deletedRunQuoteAssemblyFormulaVariableList = new ObservableCollection<QuoteAssemblyFormulaVariable>();
		private ObservableCollection<QuoteAssemblyMachine> _quoteAssemblyMachineList = new ObservableCollection<QuoteAssemblyMachine>();
		private ObservableCollection<QuoteAssemblyMachine> _deletedQuoteAssemblyMachineList = new ObservableCollection<QuoteAssemblyMachine>();
		/// <summary>
		/// Wires each child EntitySet to its attach and detach callbacks so adding or removing a
		/// child updates the child's back reference; every single-valued association starts as an
		/// empty EntityRef.
		/// </summary>
		public QuoteAssembly()
		{
			this._QuoteAssemblies = new EntitySet<QuoteAssembly>(new Action<QuoteAssembly>(this.attach_QuoteAssemblies), new Action<QuoteAssembly>(this.detach_QuoteAssemblies));
			this._QuoteAssemblyFormulaVariables = new EntitySet<QuoteAssemblyFormulaVariable>(new Action<QuoteAssemblyFormulaVariable>(this.attach_QuoteAssemblyFormulaVariables), new Action<QuoteAssemblyFormulaVariable>(this.detach_QuoteAssemblyFormulaVariables));
			this._QuoteAssemblyMachines = new EntitySet<QuoteAssemblyMachine>(new Action<QuoteAssemblyMachine>(this.attach_QuoteAssemblyMachines), new Action<QuoteAssemblyMachine>(this.detach_QuoteAssemblyMachines));
			this._CalculationType = default(EntityRef<CalculationType>);
			this._Item = default(EntityRef<Item>);
			this._Operation = default(EntityRef<Operation>);
			this._OperationFormula = default(EntityRef<OperationFormula>);
			this._OperationFormula1 = default(EntityRef<OperationFormula>);
			this._Party = default(EntityRef<Party>);
			this._Quote = default(EntityRef<Quote>);
			this._Quote1 = default(EntityRef<Quote>);
			this._Quote2 = default(EntityRef<Quote>);
			this._QuoteAssembly1 = default(EntityRef<QuoteAssembly>);
			this._RequestForQuoteLine = default(EntityRef<RequestForQuoteLine>);
			this._UnitOfMeasureSet = default(EntityRef<UnitOfMeasureSet>);
		}
		#endregion


		#region Columns

		/// <summary>
		/// Database-generated identity: LINQ to SQL fills it in after an insert
		/// (AutoSync.OnInsert), and UpdateCheck.Never keeps it out of optimistic concurrency
		/// checks, as with every column below.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuoteAssemblyPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int QuoteAssemblyPK
		{
			get
			{
				return this._QuoteAssemblyPK;
			}
			set
			{
				if ((this._QuoteAssemblyPK != value))
				{
					// SendPropertyChanging must run before the field changes so the change tracker
					// can capture the old value; the setter does nothing when the value is
					// unchanged.
					this.SendPropertyChanging();
					this._QuoteAssemblyPK = value;
					this.SendPropertyChanged("QuoteAssemblyPK");
				}
			}
		}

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
					// Once the _Quote2 association is loaded or assigned, the raw key can no
					// longer be set directly; change the association instead, or LINQ to SQL
					// throws.
					if (this._Quote2.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._QuoteFK = value;
					this.SendPropertyChanged("QuoteFK");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ParentQuoteAssemblyFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> ParentQuoteAssemblyFK
		{
			get
			{
				return this._ParentQuoteAssemblyFK;
			}
			set
			{
				if ((this._ParentQuoteAssemblyFK != value))
				{
					// This key belongs to the _QuoteAssembly1 association, the same
					// self-referencing table.
					if (this._QuoteAssembly1.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ParentQuoteAssemblyFK = value;
					this.SendPropertyChanged("ParentQuoteAssemblyFK");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ParentQuoteFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> ParentQuoteFK
		{
			get
			{
				return this._ParentQuoteFK;
			}
			set
			{
				if ((this._ParentQuoteFK != value))
				{
					// ParentQuoteFK belongs to _Quote1, while QuoteFK uses _Quote2 and ItemQuoteFK
					// uses _Quote, so check the right reference when editing these three.
					if (this._Quote1.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ParentQuoteFK = value;
					this.SendPropertyChanged("ParentQuoteFK");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OperationFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> OperationFK
		{
			get
			{
				return this._OperationFK;
			}
			set
			{
				if ((this._OperationFK != value))
				{
					if (this._Operation.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._OperationFK = value;
					this.SendPropertyChanged("OperationFK");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SetupFormulaFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> SetupFormulaFK
		{
			get
			{
				return this._SetupFormulaFK;
			}
			set
			{
				if ((this._SetupFormulaFK != value))
				{
					// The setup formula key is guarded by _OperationFormula1, while the run
					// formula key below is guarded by _OperationFormula.
					if (this._OperationFormula1.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._SetupFormulaFK = value;
					this.SendPropertyChanged("SetupFormulaFK");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RunFormulaFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> RunFormulaFK
		{
			get
			{
				return this._RunFormulaFK;
			}
			set
			{
				if ((this._RunFormulaFK != value))
				{
					if (this._OperationFormula.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._RunFormulaFK = value;
					this.SendPropertyChanged("RunFormulaFK");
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PartyFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> PartyFK
		{
			get
			{
				return this._PartyFK;
			}
			set
			{
				if ((this._PartyFK != value))
				{
					if (this._Party.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._PartyFK = value;
					this.SendPropertyChanged("PartyFK");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ItemQuoteFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> ItemQuoteFK
		{
			get
			{
				return this._ItemQuoteFK;
			}
			set
			{
				if ((this._ItemQuoteFK != value))
				{
					if (this._Quote.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ItemQuoteFK = value;
					this.SendPropertyChanged("ItemQuoteFK");
				}
			}
		}
		#endregion

		#region Methods

		/// <summary>
		/// Returns 0 when StockPieces is null or 0, when CalculationType is null, or when no shape
		/// and code branch matches; otherwise the branch result is multiplied by parts required.
		/// </summary>
		public decimal CalculateMaterialUnitPrice(decimal quantity)
		{
			decimal unitPrice = 0;
			decimal stockPieces = 0;
			if (StockPieces != null)
				stockPieces = (decimal)StockPieces;

			// This guard also keeps every later division by stockPieces away from zero.
			if (stockPieces != 0)
			{
				if (this.CalculationType != null)
				{
					string calculationType = CalculationType.Code;

					// A null PartsRequired counts as 1, so a plain quantity prices one part per
					// unit.
					decimal partsRequired = 1;
					if (PartsRequired != null)
						partsRequired = (decimal)PartsRequired;

					decimal materialQuantity = quantity * partsRequired;
					decimal totalStockPieces = 0;
					// Rounds up to whole stock pieces, e.g. quantity 10 with 2 parts required
					// gives 20; with 6 parts per stock piece 20/6 = 3.33 rounds up to 4.
					totalStockPieces = Math.Ceiling(materialQuantity / stockPieces);
					decimal vendorUnit = 0;
					// The vendor unit comes from VendorUnit only when the unit set's override flag
					// is true; otherwise it comes from the set's quoting value, and it stays 0
					// when there is no unit set.
					if (UnitOfMeasureSet != null)
					{
						if (UnitOfMeasureSet.QuotingUnitOfMeasureOverride == true)
						{
							if (VendorUnit != null)
								vendorUnit = (decimal) VendorUnit;
						}
						else if (UnitOfMeasureSet.QuotingUnitOfMeasureValue != null)
							vendorUnit = (decimal) UnitOfMeasureSet.QuotingUnitOfMeasureValue;
					}

					// The product of stock pieces and vendor unit is the value looked up in the
					// price breaks, e.g. 4 pieces times a vendor unit of 12 looks up 48.
					decimal calculatedUnitPrice = totalStockPieces * vendorUnit;

					decimal effectivePrice = FindMatchingPrice(calculatedUnitPrice);

					decimal stockWidth = 0;
					if (StockWidth != null)
						stockWidth = (decimal)StockWidth;
					decimal stockLength = 0;
					if (StockLength != null)
						stockLength = (decimal)StockLength;

					decimal blankWidth = 0;
					if (BlankWidth != null)
						blankWidth = (decimal)BlankWidth;
					decimal blankLength = 0;
					if (BlankLength != null)
						blankLength = (decimal)BlankLength;

					decimal partWidth = 0;
					if (PartWidth != null)
						partWidth = (decimal)PartWidth;
					decimal partLength = 0;
					if (PartLength != null)
						partLength = (decimal)PartLength;

					decimal partsPerBlank = 0;
					if (PartsPerBlank != null)
						partsPerBlank = (decimal)PartsPerBlank;

					decimal thickness = 0;
					if (Thickness != null)
						thickness = (decimal)Thickness;

					decimal weightFactor = 0;
					if (WeightFactor != null)
						weightFactor = (decimal)WeightFactor;

					decimal pieceWeight = 0;
					if (CustomPieceWeight != null)
						pieceWeight = (decimal)CustomPieceWeight;

					// Branch order decides the shape: all four stock and blank sizes above zero
					// selects the first group; otherwise any stock length selects the bar group,
					// even when a stock width is set; otherwise a stock width selects the last
					// group.
					if (stockWidth > 0 && stockLength > 0 && blankWidth > 0 && blankLength > 0)  //sheet and blank
					{
						if (calculationType.Equals("208"))
						{
							// Weight Based
							unitPrice = (effectivePrice * pieceWeight);
						}
						else if (calculationType.Equals("201"))
						{
							// Each
							unitPrice = effectivePrice;
						}
						else if (calculationType.Equals("205"))
						{
							//  Eaches
							if (materialQuantity != 0)
								unitPrice = effectivePrice / materialQuantity;
						}
						else if (calculationType.Equals("204"))
						{
							// Cut Sheets
							if (materialQuantity != 0)
								unitPrice = (vendorUnit * totalStockPieces * effectivePrice / materialQuantity);
						}
						else if (calculationType.Equals("202"))
						{
							//Sheets
							decimal variable1 = vendorUnit / stockPieces;

							unitPrice = effectivePrice * variable1;
						}
						else if (calculationType.Equals("203"))
						{
							if (partsPerBlank != 0)
							{
								// Charges the vendor unit by the blank's share of the sheet area,
								// split across parts per blank, e.g. 100 / (48*96) * (12*24) / 4 =
								// 1.5625, then times the price.
								decimal variable1 = vendorUnit / (stockWidth * stockLength) * (blankWidth * blankLength) / partsPerBlank ;
								unitPrice = effectivePrice * variable1;
							}
						}
						else if (calculationType.Equals("206"))
						{
							if (partsPerBlank != 0)
							{
								// materialQuantity is overwritten here, but only this branch reads
								// it afterwards; the final multiply by partsRequired does not use
								// it.
								materialQuantity = materialQuantity * partsPerBlank;
								if (materialQuantity != 0)
								{
									// Example: 20 units and 4 parts per blank give 80,
									// ceiling(80/4) = 20 pieces, and the unit price is price *
									// (vendorUnit / stockPieces) * 4 * 20 / 80.
									decimal newStockPieces = Math.Ceiling(materialQuantity / partsPerBlank);
									decimal variable1 = vendorUnit / stockPieces;
									unitPrice = (effectivePrice * variable1 * partsPerBlank * newStockPieces) / (materialQuantity);
								}
							}
						}
						else if (calculationType.Equals("207"))
						{
							if (partsPerBlank != 0)
							{
								materialQuantity = materialQuantity * partsPerBlank;
								if (materialQuantity != 0)
								{
									decimal newStockPieces = Math.Ceiling(materialQuantity / partsPerBlank);
									// Same area share as code 203 for sheets, then scaled by parts
									// per blank and the rounded piece count over the scaled
									// quantity, as in code 206 above.
									decimal variable1 = vendorUnit / (stockWidth * stockLength) * (blankWidth * blankLength) / partsPerBlank;
									unitPrice = effectivePrice * variable1 * partsPerBlank * newStockPieces / materialQuantity;
								}
							}
						}
					}
					else if (stockLength > 0)  // bar and length
					{
						if (calculationType.Equals("208"))
						{
							// Weight Based
							unitPrice = (effectivePrice * pieceWeight);
						}
						else if (calculationType.Equals("201"))
						{
							// Each
							unitPrice = effectivePrice ;
						}
						else if (calculationType.Equals("205"))
						{
							//  Eaches
							if (materialQuantity != 0)
								unitPrice = effectivePrice / materialQuantity;
						}
						else if (calculationType.Equals("204"))
						{
							// Cut Sheets
							if (materialQuantity != 0)
								unitPrice = vendorUnit * totalStockPieces * effectivePrice / materialQuantity ;
						}
						else if (calculationType.Equals("202"))
						{
							decimal variable1 = vendorUnit / stockPieces;		
							unitPrice = effectivePrice * variable1 ;
						}
						else if (calculationType.Equals("203"))
						{
							if (partsPerBlank != 0)
							{
								// Length-only share of the bar, e.g. 10 / 144 * 12 / 2 = 0.4167 of
								// the vendor unit per part.
								decimal variable1 = vendorUnit / stockLength * blankLength / partsPerBlank;
								unitPrice = effectivePrice * variable1;
							}
						}
						else if (calculationType.Equals("206"))
						{
							if (partsPerBlank != 0 && materialQuantity != 0 && blankLength != 0)
							{
								// Casting to int truncates to whole blanks per bar, so a bar of
								// 144 and blank of 10 gives 14; if the blank is longer than the
								// bar it gives 0 and the price stays 0.
								int stock = (int) (stockLength / blankLength);
								if (stock != 0)
								{
									// Spreads the bar over the whole blanks, offcut included: 144
									// / 14 = 10.29, so each blank carries price / 14 before
									// dividing by parts per blank.
									decimal newStockLength = stockLength / stock;
									decimal variable1 = effectivePrice / stockLength * newStockLength;
									unitPrice = variable1 / partsPerBlank;
								}
							}
						}
						else if (calculationType.Equals("207"))
						{
							if (partsPerBlank != 0 && materialQuantity != 0 && blankLength != 0)
							{
								// The truncated count is used only to require that at least one
								// blank fits in the bar; the price below then charges only the
								// blank's own length, e.g. price * 10 / 144 per blank.
								int newStockLength = (int) (stockLength / blankLength);
								if (newStockLength != 0)
								{
									decimal variable1 = effectivePrice / stockLength * blankLength;
									unitPrice = variable1 / partsPerBlank;
								}
							}
						}
					}
					else if (stockWidth > 0)
					{
						// Reached when there is no stock length and, because of the first test,
						// the blank sizes are incomplete.
						if (calculationType.Equals("208"))
						{
							// Weight Based
							unitPrice = (effectivePrice * pieceWeight);
						}
						else if (calculationType.Equals("201"))
						{
							// Each
							unitPrice = effectivePrice;
						}
						else if (calculationType.Equals("205") || calculationType.Equals("204"))
						{
							//  Eaches
							if (materialQuantity != 0)
								unitPrice = effectivePrice / materialQuantity;
						}
						else if (calculationType.Equals("202"))
						{
							if (partsPerBlank != 0)
							{
								// Prices by weight: weight factor times thickness times blank
								// area, shared over the parts per blank.
								decimal variable1 = weightFactor * thickness * blankWidth * blankLength / partsPerBlank;
								unitPrice = effectivePrice * variable1;
							}
						}
						else if (calculationType.Equals("203"))
						{
							// Uses part dimensions instead of blank dimensions, with no division
							// by parts per blank.
							decimal variable1 = partWidth * partLength * weightFactor * thickness;
							unitPrice = effectivePrice * variable1;
						}
						else if (calculationType.Equals("206") || calculationType.Equals("207"))
						{
							if (partsPerBlank != 0)
							{
								decimal newStockPieces = 1;  // Since it is sheet, 1 piece of sheet is used to cut the parts from
								decimal variable1 = weightFactor * thickness * blankWidth * blankLength / partsPerBlank;
								unitPrice = effectivePrice * variable1 * partsPerBlank * newStockPieces;
							}
						}
					}
					// Applied after every branch, so a branch that left unitPrice at 0 still
					// returns 0.
					unitPrice = unitPrice * partsRequired;
				}
			}
			return unitPrice;
		}
		/// <summary>
		/// Tests the breaks from 8 down to 2, so the highest break at or below the value wins, e.g.
		/// breaks 10 and 50 with 30 choose Price2; a null quantity never matches because a lifted
		/// comparison with null is false, and below every break Price1 is used.
		/// </summary>
		public decimal FindMatchingPrice(decimal findQuantity)
		{
			decimal matchedPrice = 0;
			if (findQuantity >= Quantity8 && Quantity8 != null)
			{
				// If the chosen break has a null price the result is 0; it does not fall back to a
				// lower break.
				if (Price8 != null)
					matchedPrice = (decimal)Price8;
			}
			else if (findQuantity >= Quantity7 && Quantity7 != null)
			{
				if (Price7 != null)
					matchedPrice = (decimal)Price7;
			}
			else if (findQuantity >= Quantity6 && Quantity6 != null)
			{
				if (Price6 != null)
					matchedPrice = (decimal)Price6;
			}
			else if (findQuantity >= Quantity5 && Quantity5 != null)
			{
				if (Price5 != null)
					matchedPrice = (decimal)Price5;
			}
			else if (findQuantity >= Quantity4 && Quantity4 != null)
			{
				if (Price4 != null)
					matchedPrice = (decimal)Price4;
			}
			else if (findQuantity >= Quantity3 && Quantity3 != null)
			{
				if (Price3 != null)
					matchedPrice = (decimal)Price3;
			}
			else if (findQuantity >= Quantity2 && Quantity2 != null)
			{
				if (Price2 != null)
					matchedPrice = (decimal)Price2;
			}
			else if (Price1 != null)
				matchedPrice = (decimal)Price1;

			return matchedPrice;
		}
		/// <summary>
		/// Uses the same Quantity2 to Quantity8 breaks as FindMatchingPrice, so a price and its
		/// markup come from the same tier; a matched break with a null markup gives 0.
		/// </summary>
		public decimal FindMatchingMarkup(decimal findQuantity)
		{
			decimal matchedMarkup = 0;
			if (findQuantity >= Quantity8 && Quantity8 != null)
			{
				if (MarkupPercentage8 != null)
					matchedMarkup = (decimal)MarkupPercentage8;
			}
			else if (findQuantity >= Quantity7 && Quantity7 != null)
			{
				if (MarkupPercentage7 != null)
					matchedMarkup = (decimal)MarkupPercentage7;
			}
			else if (findQuantity >= Quantity6 && Quantity6 != null)
			{
				if (MarkupPercentage6 != null)
					matchedMarkup = (decimal)MarkupPercentage6;
			}
			else if (findQuantity >= Quantity5 && Quantity5 != null)
			{
				if (MarkupPercentage5 != null)
					matchedMarkup = (decimal)MarkupPercentage5;
			}
			else if (findQuantity >= Quantity4 && Quantity4 != null)
			{
				if (MarkupPercentage4 != null)
					matchedMarkup = (decimal)MarkupPercentage4;
			}
			else if (findQuantity >= Quantity3 && Quantity3 != null)
			{
				if (MarkupPercentage3 != null)
					matchedMarkup = (decimal)MarkupPercentage3;
			}
			else if (findQuantity >= Quantity2 && Quantity2 != null)
			{
				if (MarkupPercentage2 != null)
					matchedMarkup = (decimal)MarkupPercentage2;
			}
			else if (MarkupPercentage1 != null)
				matchedMarkup = (decimal)MarkupPercentage1;

			return matchedMarkup;
		}
		/// <summary>
		/// Rewrites the five FabricationQuantity and ConcurrentSetups slot pairs in place: empty
		/// pairs are dropped, duplicate quantities keep the first pair, and the rest are sorted by
		/// quantity into the front slots.
		/// </summary>
		public void SortConcurrentMachiness()
		{
			Type objectInfo = this.GetType();

			List<ConcurrentMachines> concurrentMachinessList = new List<ConcurrentMachines>();

			int maxCount = 5;

			for (int count = 1; count <= maxCount; ++count)
			{
				// Properties are found by name with the slot number appended, and the casts expect
				// each to hold a decimal or null.
				PropertyInfo fabricationQuantityInfo = objectInfo.GetProperty("FabricationQuantity" + count.ToString());
				PropertyInfo concurrentSetupsInfo = objectInfo.GetProperty("ConcurrentSetups" + count.ToString());
				if (fabricationQuantityInfo != null)
				{
					ConcurrentMachines newConcurrentMachines = new ConcurrentMachines();
					newConcurrentMachines.FabricationQuantity = (decimal?)fabricationQuantityInfo.GetValue(this, null);
					newConcurrentMachines.ConcurrentSetups = (decimal?)concurrentSetupsInfo.GetValue(this, null);

					// A pair is kept if either value is set; a setups value with no quantity gets
					// quantity 1, so a second such pair counts as a duplicate of the first and is
					// dropped.
					if (newConcurrentMachines.FabricationQuantity != null ||
						newConcurrentMachines.ConcurrentSetups != null)
					{
						if (newConcurrentMachines.FabricationQuantity == null)
							newConcurrentMachines.FabricationQuantity = 1;

						ConcurrentMachines matchingMachines = concurrentMachinessList.Where(ConcurrentMachines1 => ConcurrentMachines1.FabricationQuantity == newConcurrentMachines.FabricationQuantity).FirstOrDefault();

						//If a machine with the same fabrication quantity is not already in the list, add it
						if (matchingMachines == null)
							concurrentMachinessList.Add(newConcurrentMachines);
					}
				}
			}

			// Example: (100,2), (null,3), (50,1), (100,4), (null,null) become (1,3), (50,1),
			// (100,2), and slots 4 and 5 are cleared.
			concurrentMachinessList = concurrentMachinessList.OrderBy(ConcurrentMachines1 => ConcurrentMachines1.FabricationQuantity).ToList();

			maxCount = concurrentMachinessList.Count;
			// All five slots are written back, so slots past the kept count are set to null
			// instead of keeping stale values.
			for (int count = 1; count <= 5; ++count)
			{
				PropertyInfo fabricationQuantityInfo = objectInfo.GetProperty("FabricationQuantity" + count.ToString());
				PropertyInfo concurrentSetupsInfo = objectInfo.GetProperty("ConcurrentSetups" + count.ToString());

				int machineIndex = count - 1;
				if (machineIndex < maxCount)
				{
					ConcurrentMachines concurrentMachines = concurrentMachinessList[machineIndex];
					fabricationQuantityInfo.SetValue(this, concurrentMachines.FabricationQuantity, null);
					concurrentSetupsInfo.SetValue(this, concurrentMachines.ConcurrentSetups, null);
				}
				else
				{
					fabricationQuantityInfo.SetValue(this, null, null);
					concurrentSetupsInfo.SetValue(this, null, null);
				}
			}
		}
		#endregion

		#region Public Properties

		/// <summary>
		/// Plain get and set with no change notification, unlike the mapped columns.
		/// </summary>
		public List<QuoteAssemblyQuantity> QuoteAssemblyQuantityList { get { return _quoteAssemblyQuantityList; } set { _quoteAssemblyQuantityList = value; } }
		public List<QuoteAssembly> QuoteBillOfMaterialAssemblyList { get { return _quoteBillOfMaterialAssemblyList; } set { _quoteBillOfMaterialAssemblyList = value; } }
		public List<QuoteAssembly> QuoteOperationAssemblyList { get { return _quoteOperationAssemblyList; } set { _quoteOperationAssemblyList = value; } }
		#endregion

		#region ObservableCollections

		public ObservableCollection<QuoteAssemblyMachine> QuoteAssemblyMachineList
		{
			get { return _quoteAssemblyMachineList; }
			// Assigning a new list starts a fresh deleted list, or clears it when the new list is
			// null, so deletions never carry over from the previous list.
			set
			{
				_quoteAssemblyMachineList = value;
				if (_quoteAssemblyMachineList != null)
					_deletedQuoteAssemblyMachineList = new ObservableCollection<QuoteAssemblyMachine>();
				else
					_deletedQuoteAssemblyMachineList = null;
			}
		}
		public ObservableCollection<QuoteAssemblyMachine> DeletedQuoteAssemblyMachineList { get { return _deletedQuoteAssemblyMachineList; } }
		#endregion

		#region Public Methods

		/// <summary>
		/// Only the working list is touched; the mapped QuoteAssemblyMachines set is not updated
		/// here.
		/// </summary>
		public void AddQuoteAssemblyMachine(QuoteAssemblyMachine quoteAssemblyMachine)
		{
			this.QuoteAssemblyMachineList.Add(quoteAssemblyMachine);
		}
		/// <summary>
		/// The old machine must be in the list, since IndexOf returns -1 otherwise and RemoveAt
		/// throws; the new one goes into the same position so the order is kept.
		/// </summary>
		public void ReplaceQuoteAssemblyMachine(QuoteAssemblyMachine oldQuoteAssemblyMachine, QuoteAssemblyMachine newQuoteAssemblyMachine)
		{
			int index = this.QuoteAssemblyMachineList.IndexOf(oldQuoteAssemblyMachine);
			this.QuoteAssemblyMachineList.RemoveAt(index);
			// When the old machine's Id is 0 it is also taken out of the mapped set; it is not
			// added to the deleted list.
			if (oldQuoteAssemblyMachine.Id == 0)
			{
				if (this.QuoteAssemblyMachines != null)
				{
					this.QuoteAssemblyMachines.Remove(oldQuoteAssemblyMachine);
				}
			}
			this.QuoteAssemblyMachineList.Insert(index, newQuoteAssemblyMachine);
		}
		/// <summary>
		/// The machine goes to the deleted list whatever its Id; when the Id is 0 it is also
		/// removed from the mapped set.
		/// </summary>
		public void DeleteQuoteAssemblyMachine(QuoteAssemblyMachine quoteAssemblyMachine)
		{
			this.DeletedQuoteAssemblyMachineList.Add(quoteAssemblyMachine);
			this.QuoteAssemblyMachineList.Remove(quoteAssemblyMachine);
			if (quoteAssemblyMachine.Id == 0)
			{
				if (this.QuoteAssemblyMachines != null)
				{
					this.QuoteAssemblyMachines.Remove(quoteAssemblyMachine);
				}
			}
		}
		#endregion
	}
}
#pragma warning restore 1591
