/*
 * Computes quoting figures for one quote assembly line: deep copies of an assembly tree,
 * stock-piece yield, scrap percentages, per-piece weight, per-piece cost and marked-up price.
 * CopyQuoteAssembly walks a flat list by parent foreign key and recurses only through quote-type
 * entries, linking each copy to its new parent by reference. CalculateCost picks a per-type unit
 * price method by Item.ItemType.Code, folds in setup and minimum charges and returns a per-piece
 * cost, which CalculatePrice then marks up. The unit price methods share one pattern: a tier price
 * from FindMatchingPrice, shaped by the CalculationType code, the quoting unit-of-measure rate,
 * QuantityRequired and an overage percentage. Most missing nullable inputs are read as zero, and
 * unrecognized item type codes give a zero cost or weight.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;

using CysaVio;
using Lorrania.BusinessObjects;
using System.Data;

namespace Lorrania.BusinessObjects
{
    public partial class QuoteAssembly : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// Copies the children of sourceQuoteAssembly from the flat source list into the
        /// destination list, parenting each copy to destinationQuoteAssembly; when the source is
        /// null, the root entries with no parent key are copied instead. subLevels bounds how deep
        /// quote-type children are followed: 0 copies nothing, a positive value counts down per
        /// quote level, and a negative value never reaches zero, so depth is unlimited. Operation
        /// and bill-of-material children are copied as leaves, and their own children are not
        /// visited.
        /// </summary>
        public static void CopyQuoteAssembly(List<QuoteAssembly> sourceQuoteAssemblyList, List<QuoteAssembly> destinationQuoteAssemblyList, QuoteAssembly sourceQuoteAssembly, QuoteAssembly destinationQuoteAssembly, Boolean includeOperationWhenCopy, Boolean includeChildQuoteWhenCopy, Boolean includeBillOfMaterialWhenCopy, int subLevels)
        {
            // Zero means the depth budget is spent; negative budgets pass this check and keep
            // recursing.
            if (subLevels == 0)
            {
                return;
            }

            List<QuoteAssembly> childQuoteAssemblyList = new List<QuoteAssembly>();

            if (sourceQuoteAssembly != null)
            {
                // Children are found by comparing the parent foreign key to the source Id, so
                // source entries must already carry keys. The copies made below have no key and
                // are linked by object reference instead.
                childQuoteAssemblyList = sourceQuoteAssemblyList.Where(quoteAssembly1 => quoteAssembly1.ParentQuoteAssemblyFK == sourceQuoteAssembly.Id).ToList();
            }
            else
            {
                // A null source means start at the top: every entry whose parent key is unset.
                childQuoteAssemblyList = sourceQuoteAssemblyList.Where(quoteAssembly1 => (quoteAssembly1.ParentQuoteAssemblyFK.HasValue == false)).ToList();
            }

            int childQuoteAssemblyListCount = childQuoteAssemblyList.Count;

            for (int index = 0; index < childQuoteAssemblyListCount; index++)
            {
                QuoteAssembly currentQuoteAssembly = childQuoteAssemblyList[index];

                // Operation entries are copied only when includeOperationWhenCopy is set. An
                // operation with the flag off matches neither later branch unless it is also
                // flagged as a quote, so it is skipped.
                if ((currentQuoteAssembly.IsQuoteAssemblyOperation == true) && (includeOperationWhenCopy != false))
                {
                    QuoteAssembly newQuoteAssembly = new QuoteAssembly();

                    //include formulavariables
                    currentQuoteAssembly.IncludeQuoteAssemblyFormulaVariableWhenCopy = true;
                    // Copies every field except the primary key. The formula-variable flag set
                    // just above is set on the source entry, not on the copy, and it is not reset
                    // afterwards.
                    newQuoteAssembly.CopyWithOutPKFrom(currentQuoteAssembly);
                    // The new entry is tied to its parent by reference because neither has a key
                    // yet; with a null destination it becomes a root of the copied tree.
                    newQuoteAssembly.ParentQuoteAssembly = destinationQuoteAssembly;
                    if (destinationQuoteAssembly != null)
                    {
                        // ParentQuote is taken from the destination's ItemQuote; a root copy keeps
                        // whatever value the copy step gave it.
                        newQuoteAssembly.ParentQuote = destinationQuoteAssembly.ItemQuote;
                    }
                    // Every branch flags its copy as changed before adding it to the destination
                    // list.
                    newQuoteAssembly.IsChanged = true;

                    destinationQuoteAssemblyList.Add(newQuoteAssembly);
                }
                else if ((currentQuoteAssembly.IsQuoteAssemblyQuote == true) && (includeChildQuoteWhenCopy != false))
                {
                    // leftSubLevels is the budget handed to the child level: subLevels minus one
                    // when positive, otherwise -1 for unlimited. Example: a top call with 3 copies
                    // child quotes and recurses with 2, then 1; inside the call with 1 the next
                    // budget would be 0, so quote children there are skipped, while operations and
                    // other leaves at that level are still copied.
                    int leftSubLevels = -1;
                    if (subLevels > 0)
                    {
                        leftSubLevels = subLevels - 1;
                    }

                    // A remaining budget of 0 stops here instead of recursing, so a quote entry is
                    // copied only when its own children could be copied too.
                    if ((leftSubLevels == -1) || (leftSubLevels > 0))
                    {
                        // Quote entries with no children in the source list are skipped entirely,
                        // so empty sub-quotes do not appear in the copy.
                        int childQuoteAssemblyCount = sourceQuoteAssemblyList.Where(quoteAssembly1 => quoteAssembly1.ParentQuoteAssemblyFK == currentQuoteAssembly.Id).Count();

                        if (childQuoteAssemblyCount > 0)
                        {
                            QuoteAssembly newQuoteAssembly = new QuoteAssembly();
                            newQuoteAssembly.CopyWithOutPKFrom(currentQuoteAssembly);
                            newQuoteAssembly.ParentQuoteAssembly = destinationQuoteAssembly;
                            if (destinationQuoteAssembly != null)
                            {
                                newQuoteAssembly.ParentQuote = destinationQuoteAssembly.ItemQuote;
                            }
                            newQuoteAssembly.IsChanged = true;

                            destinationQuoteAssemblyList.Add(newQuoteAssembly);

                            // Recurses with the source entry for child lookup, since it has the
                            // key, and the new entry as the parent for the next copies.
                            CopyQuoteAssembly(sourceQuoteAssemblyList, destinationQuoteAssemblyList, currentQuoteAssembly, newQuoteAssembly, includeOperationWhenCopy, includeChildQuoteWhenCopy, includeBillOfMaterialWhenCopy, leftSubLevels);
                        }
                    }
                }
                else if ((currentQuoteAssembly.IsQuoteAssemblyOperation == false) && (currentQuoteAssembly.IsQuoteAssemblyQuote == false))
                {
                    // Entries that are neither operations nor quotes are copied as leaves when
                    // includeBillOfMaterialWhenCopy is set.
                    if (includeBillOfMaterialWhenCopy != false)
                    {
                        QuoteAssembly newQuoteAssembly = new QuoteAssembly();
                        newQuoteAssembly.CopyWithOutPKFrom(currentQuoteAssembly);
                        newQuoteAssembly.ParentQuoteAssembly = destinationQuoteAssembly;
                        if (destinationQuoteAssembly != null)
                        {
                            newQuoteAssembly.ParentQuote = destinationQuoteAssembly.ItemQuote;
                        }
                        newQuoteAssembly.IsChanged = true;

                        destinationQuoteAssemblyList.Add(newQuoteAssembly);
                    }
                }
            }
        }

        /// <summary>
        /// Counts how many finished pieces one stock unit yields: whole blanks that fit across each
        /// usable dimension (stock size minus safety margin), times PartsPerBlank, with each count
        /// truncated toward zero. When all four sizes are positive, the layout depends on
        /// AgainstGrain; with only a stock length it is a one-dimensional cut; with only a stock
        /// width it is PartsPerBlank itself; otherwise it is 0.
        /// </summary>
        public int CalculateStockPieces()
        {
            int returnPieces = 0;

            decimal sheetWidth = 0;
            if (this.StockWidth.HasValue == true)
            {
                sheetWidth = this.StockWidth.Value;
            }

            decimal sheetLength = 0;
            if (this.StockLength.HasValue == true)
            {
                sheetLength = this.StockLength.Value;
            }

            decimal partWidth = 0;
            if (this.BlankWidth.HasValue == true)
            {
                partWidth = this.BlankWidth.Value;
            }

            decimal partLength = 0;
            if (this.BlankLength.HasValue == true)
            {
                partLength = this.BlankLength.Value;
            }

            decimal safetyWidth = 0;
            if (this.SafetyStockWidth.HasValue == true)
            {
                safetyWidth = this.SafetyStockWidth.Value;
            }

            decimal safetyLength = 0;
            if (this.SafetyStockLength.HasValue == true)
            {
                safetyLength = this.SafetyStockLength.Value;
            }

            decimal piecesPerPart = 0;
            if (this.PartsPerBlank.HasValue == true)
            {
                piecesPerPart = this.PartsPerBlank.Value;
            }

            // The full two-dimensional layout needs every size positive, which also keeps the
            // divisors below away from zero.
            if ((sheetWidth > 0) && (sheetLength > 0) && (partWidth > 0) && (partLength > 0))
            {
                // Grain false places blank width along stock width. Example: stock 48 by 96, no
                // safety margin, blank 10 by 20, 2 parts per blank: 4 across times 4 along is 16
                // blanks, so 32 pieces.
                if ((this.AgainstGrain.HasValue != false) && (this.AgainstGrain.Value == false))
                {
                    returnPieces = (int)(((int)((sheetWidth - safetyWidth) / partWidth) * (int)((sheetLength - safetyLength) / partLength)) * piecesPerPart);
                }
                else if ((this.AgainstGrain.HasValue != false) && (this.AgainstGrain.Value != false))
                {
                    // Grain true turns the blank so its width runs along the stock length. Same
                    // example: 96/10 gives 9 and 48/20 gives 2, so 18 blanks and 36 pieces.
                    returnPieces = (int)(((int)((sheetLength - safetyLength) / partWidth) * (int)((sheetWidth - safetyWidth) / partLength)) * piecesPerPart);
                }
                else
                {
                    // A null AgainstGrain gives no layout and 0 pieces even when all sizes are
                    // set.
                    returnPieces = 0;
                }
            }
            else if (sheetLength > 0)
            {
                // Reached when some size is not positive but the stock length is, so only lengths
                // matter. Example: length 144, safety 4, blank length 20, 1 part per blank: 140/20
                // is 7 pieces.
                if (partLength > 0)
                {
                    returnPieces = (int)(((int)((sheetLength - safetyLength) / partLength)) * piecesPerPart);
                }
                else
                {
                    returnPieces = 0;
                }
            }
            else if (sheetWidth > 0)
            {
                // With only a stock width, no division is made and PartsPerBlank is returned,
                // truncated to int.
                returnPieces = (int)piecesPerPart;
            }

            return returnPieces;
        }

        /// <summary>
        /// Returns, in percent, how much of a blank's area is not covered by the parts cut from it:
        /// 100 minus 100 times (part area times PartsPerBlank) over blank area. Example: parts 4 by
        /// 5, blank 10 by 10, 4 per blank: 80 of 100 is used, so 20. Missing values read as zero,
        /// so a missing part size yields 100.
        /// </summary>
        public decimal CalculatePartsPerBlankScrapPercentage()
        {
            decimal returnPercentage = 0;

            decimal partWidth = 0;
            if (this.PartWidth.HasValue == true)
            {
                partWidth = this.PartWidth.Value;
            }

            decimal partLength = 0;
            if (this.PartLength.HasValue == true)
            {
                partLength = this.PartLength.Value;
            }

            decimal blankWidth = 0;
            if (this.BlankWidth.HasValue == true)
            {
                blankWidth = this.BlankWidth.Value;
            }

            decimal blankLength = 0;
            if (this.BlankLength.HasValue == true)
            {
                blankLength = this.BlankLength.Value;
            }

            decimal piecesPerBlank = 0;
            if (this.PartsPerBlank.HasValue == true)
            {
                piecesPerBlank = this.PartsPerBlank.Value;
            }

            if ((blankWidth * blankLength) > 0)
            {
                returnPercentage = 100 - 100 * ((partWidth * partLength * piecesPerBlank) / (blankWidth * blankLength));
            }
            else if ((blankLength > 0) && (piecesPerBlank != 0))
            {
                // Without a positive blank area but with a blank length, the length-only scrap is
                // spread over PartsPerBlank. Example: part length 4, blank length 10, 2 per blank:
                // (100 minus 40) / 2 is 30. Otherwise 0 is returned.
                returnPercentage = (100 - 100 * (partLength / blankLength)) / piecesPerBlank;
            }

            return returnPercentage;
        }

        /// <summary>
        /// Returns the percent of a stock unit's area left over after cutting whole blanks.
        /// StockPieces only gates the work: when it is unset or zero the result is 0, and its value
        /// is not used otherwise. Unlike CalculateStockPieces, safety margins are not subtracted
        /// and PartsPerBlank plays no part.
        /// </summary>
        public decimal CalculateStockPiecesScrapPercentage()
        {
            decimal returnPercentage = 0;

            int sheetPieces = 0;
            if (this.StockPieces.HasValue == true)
            {
                sheetPieces = this.StockPieces.Value;
            }

            if (sheetPieces != 0)
            {
                decimal sheetWidth = 0;
                if (this.StockWidth.HasValue == true)
                {
                    sheetWidth = this.StockWidth.Value;
                }

                decimal sheetLength = 0;
                if (this.StockLength.HasValue == true)
                {
                    sheetLength = this.StockLength.Value;
                }

                decimal blankWidth = 0;
                if (this.BlankWidth.HasValue == true)
                {
                    blankWidth = this.BlankWidth.Value;
                }

                decimal blankLength = 0;
                if (this.BlankLength.HasValue == true)
                {
                    blankLength = this.BlankLength.Value;
                }

                if ((sheetWidth > 0) && (sheetLength > 0) && (blankWidth > 0) && (blankLength > 0))
                {
                    if ((this.AgainstGrain.HasValue != false) && (this.AgainstGrain.Value == false))
                    {
                        // Grain false: the blanks that fit (each count truncated) times blank
                        // area, over stock area. Example: stock 48 by 96, blank 10 by 20: 16
                        // blanks cover 3200 of 4608, so about 30.56 percent scrap.
                        returnPercentage = 100 - 100 * (blankLength * blankWidth * ((int)(sheetWidth / blankWidth) * (int)(sheetLength / blankLength))) / (sheetLength * sheetWidth);
                    }
                    else if ((this.AgainstGrain.HasValue != false) && (this.AgainstGrain.Value != false))
                    {
                        // Grain true swaps which stock side each blank side is divided into; a
                        // null AgainstGrain falls through to 0.
                        returnPercentage = 100 - 100 * (blankLength * blankWidth * ((int)(sheetLength / blankWidth) * (int)(sheetWidth / blankLength))) / (sheetLength * sheetWidth);
                    }
                    else
                    {
                        returnPercentage = 0;
                    }
                }
                else if (sheetLength > 0)
                {
                    if (blankLength > 0)
                    {
                        // Length-only cut: unused length over stock length. Example: stock 96,
                        // blank 20: 4 blanks use 80, so scrap is about 16.67.
                        returnPercentage = 100 - 100 * (blankLength * (int)(sheetLength / blankLength) / sheetLength);
                    }
                    else
                    {
                        returnPercentage = 0;
                    }
                }
                else if (sheetWidth > 0)
                {
                    // Width-only stock reports no scrap.
                    returnPercentage = 0;
                }
            }

            return returnPercentage;
        }

        /// <summary>
        /// Returns the weight attributed to one piece from the item's Weight. Item type codes
        /// "003", "001" and "006" use Item.Weight as is. Code "002" splits it by the same stock and
        /// blank geometry as CalculateStockPieces, with the CalculationType code choosing the
        /// formula in the one-dimensional cases. Any other code, or a missing Item or ItemType,
        /// gives 0.
        /// </summary>
        public decimal CalculateStockPiecesWeight()
        {
            decimal quoteAssemblyWeight = 0;

            if (this.Item != null)
            {
                if (this.Item.ItemType != null)
                {
                    decimal itemWeight = 0;
                    if (this.Item.Weight != null)
                    {
                        itemWeight = this.Item.Weight.Value;
                    }

                    if ((this.Item.ItemType.Code == "003") 
                        || (this.Item.ItemType.Code == "001") 
                        || (this.Item.ItemType.Code == "006"))
                    {
                        quoteAssemblyWeight = itemWeight;
                    }
                    else if (this.Item.ItemType.Code == "002")
                    {
                        decimal sheetWidth = 0;
                        if (this.StockWidth.HasValue == true)
                        {
                            sheetWidth = this.StockWidth.Value;
                        }

                        decimal sheetLength = 0;
                        if (this.StockLength.HasValue == true)
                        {
                            sheetLength = this.StockLength.Value;
                        }

                        decimal partWidth = 0;
                        if (this.BlankWidth.HasValue == true)
                        {
                            partWidth = this.BlankWidth.Value;
                        }

                        decimal partLength = 0;
                        if (this.BlankLength.HasValue == true)
                        {
                            partLength = this.BlankLength.Value;
                        }

                        decimal piecesPerPart = 0;
                        if (this.PartsPerBlank.HasValue == true)
                        {
                            piecesPerPart = this.PartsPerBlank.Value;
                        }

                        CalculationType currentCalculationType;

                        currentCalculationType = this.CalculationType;

                        if ((sheetWidth > 0) && (sheetLength > 0) && (partWidth > 0) && (partLength > 0))
                        {
                            if (piecesPerPart != 0)
                            {
                                // Weight per unit of stock area times blank area, split over parts
                                // per blank. Example: weight 46.08, stock 48 by 96, blank 10 by
                                // 20, 2 per blank: 0.01 times 200 over 2 is 1. A PartsPerBlank of
                                // 0 leaves the weight at 0.
                                quoteAssemblyWeight = (itemWeight / (sheetWidth * sheetLength)) * (partWidth * partLength) / piecesPerPart;
                            }
                        }
                        else if (sheetLength > 0)
                        {
                            // With a stock length only, calculation codes "202" and "206" divide
                            // the item weight evenly over StockPieces; other codes prorate it by
                            // blank length.
                            if ((currentCalculationType != null) && ((currentCalculationType.Code.Equals("202"))
                                || (currentCalculationType.Code.Equals("206"))))
                            {
                                decimal quantityRequired = 0;
                                if ((this.StockPieces.HasValue == true) && (this.StockPieces.Value != 0))
                                {
                                    quantityRequired = this.StockPieces.Value;
                                }

                                if (quantityRequired != 0)
                                {
                                    // Example: weight 12 over 4 stock pieces is 3. A zero or
                                    // missing StockPieces leaves 0.
                                    quoteAssemblyWeight = itemWeight / quantityRequired;
                                }
                            }
                            else
                            {
                                if (piecesPerPart != 0)
                                {
                                    // Weight per unit of stock length times blank length, split
                                    // over parts per blank. Example: weight 20, length 100, blank
                                    // length 10, 2 per blank: 0.2 times 5 is 1.
                                    quoteAssemblyWeight = (itemWeight / sheetLength) * (partLength / piecesPerPart);
                                }
                            }
                        }
                        else if (sheetWidth > 0)
                        {
                            // With only a stock width, the weight is built from WeightFactor and
                            // Thickness times an area, and Item.Weight is not used.
                            decimal itemWeightFactor = 0;
                            if (this.WeightFactor.HasValue == true)
                            {
                                itemWeightFactor = this.WeightFactor.Value;
                            }

                            decimal itemThickness = 0;
                            if (this.Thickness.HasValue == true)
                            {
                                itemThickness = this.Thickness.Value;
                            }

                            if ((currentCalculationType != null) && ((currentCalculationType.Code.Equals("202"))
                               || (currentCalculationType.Code.Equals("206"))))
                            {
                                if (piecesPerPart != 0)
                                {
                                    // For codes "202" and "206" the area is the blank's, split
                                    // over parts per blank.
                                    quoteAssemblyWeight = itemWeightFactor * itemThickness * partWidth * partLength / piecesPerPart;
                                }
                            }
                            else
                            {
                                decimal partWidth1 = 0;
                                if (this.PartWidth.HasValue == true)
                                {
                                    partWidth1 = this.PartWidth.Value;
                                }

                                decimal partLength1 = 0;
                                if (this.PartLength.HasValue == true)
                                {
                                    partLength1 = this.PartLength.Value;
                                }

                                // Other codes use the part's own size and do not divide by
                                // PartsPerBlank. Example: part 4 by 5, factor 0.3, thickness 0.25:
                                // 20 times 0.075 is 1.5.
                                quoteAssemblyWeight = partWidth1 * partLength1 * itemWeightFactor * itemThickness;
                            }
                        }
                    }
                }
            }

            return quoteAssemblyWeight;
        }

        /// <summary>
        /// Returns the cost of one unit of the parent quantity. The line needs quantity times
        /// QuantityRequired of the item; a per-type unit price method prices that need, and
        /// SetupCharge and MinimumCharge are folded in either per piece or as a lump on the whole
        /// line before dividing back by quantity. setupChargeInclusiveOfMinimum decides where the
        /// setup charge goes. Operations, a missing Item or ItemType, and item type codes not
        /// handled below all cost 0.
        /// </summary>
        public decimal CalculateCost(decimal quantity, Boolean setupChargeInclusiveOfMinimum)
        {
            decimal unitCost = 0;

            if (this.IsQuoteAssemblyOperation == false)
            {
                if (this.Item != null)
                {
                    if (this.Item.ItemType != null)
                    {
                        decimal quantityRequired = 0;
                        if (this.QuantityRequired != null)
                        {
                            quantityRequired = this.QuantityRequired.Value;
                        }

                        decimal itemSetupCharge = 0;
                        if (this.SetupCharge != null)
                        {
                            itemSetupCharge = this.SetupCharge.Value;
                        }

                        decimal itemMinimumCharge = 0;
                        if (this.MinimumCharge != null)
                        {
                            itemMinimumCharge = this.MinimumCharge.Value;
                        }

                        // requiredQuantity is the total item need; for example, 10 parent units
                        // needing 25 each is 250. It selects price tiers, while per-piece figures
                        // divide by quantity.
                        decimal requiredQuantity = quantity * quantityRequired;

                        if (this.Item.ItemType.Code.Equals("002"))
                        {
                            // The item price comes from CalculateMaterialUnitPrice; the charges
                            // below are then spread over quantity, not over requiredQuantity.
                            decimal itemUnitPrice = this.CalculateMaterialUnitPrice(requiredQuantity);

                            decimal calculatedSetupCharge;
                            decimal calculatedMinimumCharge;

                            calculatedSetupCharge = itemSetupCharge;
                            calculatedMinimumCharge = itemMinimumCharge;

                            // With quantity 0 the charges stay whole instead of dividing by zero.
                            if (quantity != 0)
                            {
                                calculatedSetupCharge = calculatedSetupCharge / quantity;
                                calculatedMinimumCharge = calculatedMinimumCharge / quantity;
                            }

                            // The per-piece minimum acts as a floor, and the setup charge is added
                            // on top only when it is not counted inside the minimum. Example:
                            // price 2, minimum 50, setup 30, quantity 10: the floor raises 2 to 5,
                            // then setup adds 3 for 8.
                            if (itemUnitPrice < calculatedMinimumCharge)
                            {
                                itemUnitPrice = calculatedMinimumCharge;
                            }

                            if (setupChargeInclusiveOfMinimum == false)
                            {
                                itemUnitPrice += calculatedSetupCharge;
                            }

                            decimal returnQuantity;

                            returnQuantity = itemUnitPrice;

                            unitCost = returnQuantity;
                        }
                        else if (this.Item.ItemType.Code.Equals("003"))
                        {
                            // Code "003" builds a whole-line amount first. The spread setup charge
                            // is added to the unit price, which only the QuantityPerInverse-of-1
                            // path below uses.
                            decimal itemUnitPrice = this.CalculateHardwareUnitPrice(requiredQuantity);
                            decimal itemSetupChargeAmount = itemSetupCharge;
                            decimal lineAmount = 0;

                            if (quantity != 0)
                            {
                                itemUnitPrice += itemSetupChargeAmount / quantity;
                            }

                            decimal itemQuantityPerInverse = 0;

                            if (this.QuantityPerInverse != null)
                            {
                                itemQuantityPerInverse = this.QuantityPerInverse.Value;
                            }

                            // A QuantityPerInverse other than 1 prices whole packs: the need is
                            // divided by it, rounded up, and priced at the tier for that pack
                            // count times the quoting unit-of-measure rate. A value of 0, or an
                            // unset one, leaves the line amount at 0.
                            if (itemQuantityPerInverse != 1)
                            {
                                if (itemQuantityPerInverse != 0)
                                {
                                    decimal itemUnitOfMeasureRate = 0;

                                    if (this.UnitOfMeasureSet != null)
                                    {
                                        if (this.UnitOfMeasureSet.QuotingUnitOfMeasureValue != null)
                                        {
                                            itemUnitOfMeasureRate = this.UnitOfMeasureSet.QuotingUnitOfMeasureValue.Value;
                                        }
                                    }

                                    decimal itemPrice = FindMatchingPrice(requiredQuantity / itemQuantityPerInverse);

                                    // Example: need 250, pack 100, tier price 40, rate 1: 2.5
                                    // rounds up to 3 packs, which is 120.
                                    lineAmount = Math.Ceiling(requiredQuantity / itemQuantityPerInverse) * itemPrice * itemUnitOfMeasureRate;
                                }
                            }
                            else
                            {
                                // With a pack size of 1, the line is quantity times the unit price
                                // that already carries the spread setup charge.
                                lineAmount = quantity * itemUnitPrice;
                            }

                            // The lump setup charge is added when it is inclusive and was not
                            // already spread into the unit price: pack pricing ignores that unit
                            // price, and with quantity 0 nothing was spread. Continuing the pack
                            // example with setup 30 gives 150.
                            if ((setupChargeInclusiveOfMinimum == true) && ((itemQuantityPerInverse != 1) || (quantity == 0)))
                            {
                                lineAmount += itemSetupChargeAmount;
                            }

                            decimal unitCostCalculated = lineAmount;

                            // MinimumCharge floors the whole line before it becomes a per-piece
                            // cost by dividing by quantity; 150 over 10 gives 15.
                            if (unitCostCalculated < itemMinimumCharge)
                            {
                                unitCostCalculated = itemMinimumCharge;
                            }

                            if (quantity != 0)
                            {
                                unitCostCalculated = unitCostCalculated / quantity;
                            }

                            unitCost = unitCostCalculated;
                        }
                        else if (this.Item.ItemType.Code.Equals("001"))
                        {
                            // Code "001" mirrors the "003" path with CalculateStandardUnitPrice.
                            // The difference is that spreading and the lump setup test depend on
                            // requiredQuantity being positive, not on quantity being nonzero.
                            decimal itemUnitPrice = this.CalculateStandardUnitPrice(requiredQuantity);
                            decimal itemSetupChargeAmount = itemSetupCharge;
                            decimal lineAmount = 0;

                            // A positive requiredQuantity implies a nonzero quantity, so this
                            // division is never by zero.
                            if (requiredQuantity > 0)
                            {
                                itemUnitPrice += itemSetupChargeAmount / quantity;
                            }

                            decimal itemQuantityPerInverse = 0;

                            if (this.QuantityPerInverse != null)
                            {
                                itemQuantityPerInverse = this.QuantityPerInverse.Value;
                            }

                            if (itemQuantityPerInverse != 1)
                            {
                                if (itemQuantityPerInverse != 0)
                                {
                                    decimal itemUnitOfMeasureRate = 0;

                                    if (this.UnitOfMeasureSet != null)
                                    {
                                        if (this.UnitOfMeasureSet.QuotingUnitOfMeasureValue != null)
                                        {
                                            itemUnitOfMeasureRate = this.UnitOfMeasureSet.QuotingUnitOfMeasureValue.Value;
                                        }
                                    }

                                    decimal itemPrice = FindMatchingPrice(requiredQuantity / itemQuantityPerInverse);

                                    lineAmount = Math.Ceiling(requiredQuantity / itemQuantityPerInverse) * itemPrice * itemUnitOfMeasureRate;
                                }
                            }
                            else
                            {
                                lineAmount = quantity * itemUnitPrice;
                            }

                            // When requiredQuantity is 0 or negative, nothing was spread above, so
                            // the inclusive setup charge is added here once.
                            if ((setupChargeInclusiveOfMinimum == true) && ((itemQuantityPerInverse != 1) || (requiredQuantity <= 0)))
                            {
                                lineAmount += itemSetupChargeAmount;
                            }

                            decimal unitCostCalculated = lineAmount;

                            if (unitCostCalculated < itemMinimumCharge)
                            {
                                unitCostCalculated = itemMinimumCharge;
                            }

                            if (quantity != 0)
                            {
                                unitCostCalculated = unitCostCalculated / quantity;
                            }

                            unitCost = unitCostCalculated;
                        }
                        else if (this.Item.ItemType.Code.Equals("004"))
                        {
                            // Code "004" follows the same steps as "001" but prices with
                            // CalculateMiscellaneousUnitPrice.
                            decimal itemUnitPrice = this.CalculateMiscellaneousUnitPrice(requiredQuantity);
                            decimal itemSetupChargeAmount = itemSetupCharge;
                            decimal lineAmount = 0;

                            if (requiredQuantity > 0)
                            {
                                itemUnitPrice += itemSetupChargeAmount / quantity;
                            }

                            decimal itemQuantityPerInverse = 0;

                            if (this.QuantityPerInverse != null)
                            {
                                itemQuantityPerInverse = this.QuantityPerInverse.Value;
                            }

                            if (itemQuantityPerInverse != 1)
                            {
                                if (itemQuantityPerInverse != 0)
                                {
                                    decimal itemUnitOfMeasureRate = 0;

                                    if (this.UnitOfMeasureSet != null)
                                    {
                                        if (this.UnitOfMeasureSet.QuotingUnitOfMeasureValue != null)
                                        {
                                            itemUnitOfMeasureRate = this.UnitOfMeasureSet.QuotingUnitOfMeasureValue.Value;
                                        }
                                    }

                                    decimal itemPrice = FindMatchingPrice(requiredQuantity / itemQuantityPerInverse);

                                    lineAmount = Math.Ceiling(requiredQuantity / itemQuantityPerInverse) * itemPrice * itemUnitOfMeasureRate;
                                }
                            }
                            else
                            {
                                lineAmount = quantity * itemUnitPrice;
                            }

                            if ((setupChargeInclusiveOfMinimum == true) && ((itemQuantityPerInverse != 1) || (requiredQuantity <= 0)))
                            {
                                lineAmount += itemSetupChargeAmount;
                            }

                            decimal unitCostCalculated = lineAmount;

                            if (unitCostCalculated < itemMinimumCharge)
                            {
                                unitCostCalculated = itemMinimumCharge;
                            }

                            if (quantity != 0)
                            {
                                unitCostCalculated = unitCostCalculated / quantity;
                            }

                            unitCost = unitCostCalculated;
                        }
                        else if (this.Item.ItemType.Code.Equals("005"))
                        {
                            // Code "005" works per piece like "002": the unit price from
                            // CalculateOutsideProcessUnitPrice is floored at the per-piece minimum
                            // charge, and the per-piece setup is added when it is not inclusive.
                            decimal itemUnitPrice = this.CalculateOutsideProcessUnitPrice(requiredQuantity);
                            decimal itemSetupChargeAmount = itemSetupCharge;

                            if (quantity != 0)
                            {
                                itemSetupChargeAmount = itemSetupCharge / quantity;
                                itemMinimumCharge = itemMinimumCharge / quantity;
                            }

                            if (itemUnitPrice < itemMinimumCharge)
                            {
                                itemUnitPrice = itemMinimumCharge;
                            }

                            if (setupChargeInclusiveOfMinimum == false)
                            {
                                itemUnitPrice += itemSetupChargeAmount;
                            }

                            decimal unitCostCalculated = itemUnitPrice;

                            decimal minimumPiecePrice = 0;

                            if (this.MinimumPiecePrice != null)
                            {
                                minimumPiecePrice = this.MinimumPiecePrice.Value;
                            }

                            // A last floor from MinimumPiecePrice applies after setup. Example:
                            // unit price 0.5, no charges, MinimumPiecePrice 1: the result is 1.
                            if (unitCostCalculated < minimumPiecePrice)
                            {
                                unitCostCalculated = minimumPiecePrice;
                            }

                            unitCost = unitCostCalculated;
                        }
                    }
                }
            }

            return unitCost;
        }

        /// <summary>
        /// Returns unitCost marked up by a percentage looked up through FindMatchingMarkup. The
        /// lookup count is the total need divided by StockPieces for item type "002" and by 1
        /// otherwise, so "002" markup tiers go by stock units. Example: quantity 10,
        /// QuantityRequired 1, StockPieces 4 gives 2.5 units; with a markup of 20, a cost of 8
        /// becomes 9.6.
        /// </summary>
        public decimal CalculatePrice(decimal quantity, decimal unitCost)
        {
            decimal price = 0;

            if (this.Item != null)
            {
                if (this.Item.ItemType != null)
                {
                    decimal materialStockPieces = 0;

                    if (this.Item.ItemType.Code == "002")
                    {
                        if (this.StockPieces != null)
                        {
                            materialStockPieces = this.StockPieces.Value;
                        }
                    }
                    else
                    {
                        materialStockPieces = 1;
                    }

                    // A zero or missing StockPieces for "002" returns 0 instead of dividing by
                    // zero; a missing Item or ItemType also gives 0.
                    if (materialStockPieces != 0)
                    {
                        decimal quantityRequired = 0;
                        if (this.QuantityRequired != null)
                        {
                            quantityRequired = this.QuantityRequired.Value;
                        }

                        decimal requiredQuantity = quantity * quantityRequired;
                        decimal requiredStockPieces = requiredQuantity / materialStockPieces;

                        decimal matchingMarkup = this.FindMatchingMarkup(requiredStockPieces);

                        price = unitCost * (1 + (matchingMarkup / 100));
                    }
                }
            }

            return price;
        }

        /// <summary>
        /// Returns the unit price for the "003" cost path. Calculation codes "301" and "303" take
        /// the tier price for quantity as is. "302" with a QuantityPerInverse of exactly 1
        /// multiplies QuantityRequired, tier price and the quoting unit-of-measure rate, and every
        /// other case is 0. OveragePercentage then scales the result up, and a null CalculationType
        /// gives 0.
        /// </summary>
        public decimal CalculateHardwareUnitPrice(decimal quantity)
        {
            decimal unitPrice = 0;
            // The tier price is looked up before the CalculationType check, even when it goes
            // unused.
            decimal itemPrice = this.FindMatchingPrice(quantity);
            decimal itemUnitOfMeasureRate = 0;

            if (this.UnitOfMeasureSet != null)
            {
                if (this.UnitOfMeasureSet.QuotingUnitOfMeasureValue != null)
                {
                    itemUnitOfMeasureRate = this.UnitOfMeasureSet.QuotingUnitOfMeasureValue.Value;
                }
            }

            if (this.CalculationType != null)
            {
                string itemPriceByCalculationTypeCode = this.CalculationType.Code;

                if (itemPriceByCalculationTypeCode.Equals("301") || itemPriceByCalculationTypeCode.Equals("303"))
                {
                    unitPrice = itemPrice;
                }
                else
                {
                    decimal itemPerInverse = 0;

                    if (this.QuantityPerInverse != null)
                    {
                        itemPerInverse = this.QuantityPerInverse.Value;
                    }

                    if (itemPerInverse == 1)
                    {
                        decimal itemRequiredQuantity = 0;

                        if (this.QuantityRequired != null)
                        {
                            itemRequiredQuantity = this.QuantityRequired.Value;
                        }

                        if (itemPriceByCalculationTypeCode.Equals("302"))
                        {
                            // Example: QuantityRequired 3, price 2, rate 1 gives 6.
                            unitPrice = itemRequiredQuantity * itemPrice * itemUnitOfMeasureRate;
                        }
                    }
                }

                decimal itemOveragePercentage = 0;

                if (this.OveragePercentage != null)
                {
                    itemOveragePercentage = this.OveragePercentage.Value;
                }

                if (itemOveragePercentage != 0)
                {
                    // Overage raises the price by its percent; for example, 6 with 10 percent
                    // overage becomes 6.6.
                    unitPrice = unitPrice * (1 + (itemOveragePercentage / 100));
                }
            }

            return unitPrice;
        }

        /// <summary>
        /// Same rules as CalculateHardwareUnitPrice with calculation codes "101", "102" and "103";
        /// it feeds the "001" cost path.
        /// </summary>
        public decimal CalculateStandardUnitPrice(decimal quantity)
        {
            decimal unitPrice = 0;
            decimal itemPrice = this.FindMatchingPrice(quantity);
            decimal itemUnitOfMeasureRate = 0;

            if (this.UnitOfMeasureSet != null)
            {
                if (this.UnitOfMeasureSet.QuotingUnitOfMeasureValue != null)
                {
                    itemUnitOfMeasureRate = this.UnitOfMeasureSet.QuotingUnitOfMeasureValue.Value;
                }
            }

            if (this.CalculationType != null)
            {
                string itemPriceByCalculationTypeCode = this.CalculationType.Code;

                if (itemPriceByCalculationTypeCode.Equals("101") 
                    || itemPriceByCalculationTypeCode.Equals("103"))
                {
                    unitPrice = itemPrice;
                }
                else
                {
                    decimal itemPerInverse = 0;

                    if (this.QuantityPerInverse != null)
                    {
                        itemPerInverse = this.QuantityPerInverse.Value;
                    }

                    if (itemPerInverse == 1)
                    {
                        decimal itemRequiredQuantity = 0;

                        if (this.QuantityRequired != null)
                        {
                            itemRequiredQuantity = this.QuantityRequired.Value;
                        }

                        // Only "102" with QuantityPerInverse 1 multiplies out. Any other pack size
                        // leaves 0 here, and CalculateCost then prices the packs itself.
                        if (itemPriceByCalculationTypeCode.Equals("102"))
                        {
                            unitPrice = itemRequiredQuantity * itemPrice * itemUnitOfMeasureRate;
                        }
                    }
                }

                decimal itemOveragePercentage = 0;

                if (this.OveragePercentage != null)
                {
                    itemOveragePercentage = this.OveragePercentage.Value;
                }

                if (itemOveragePercentage != 0)
                {
                    unitPrice = unitPrice * (1 + (itemOveragePercentage / 100));
                }
            }

            return unitPrice;
        }

        /// <summary>
        /// Same rules as CalculateStandardUnitPrice with calculation codes "401", "402" and "403";
        /// it feeds the "004" cost path.
        /// </summary>
        public decimal CalculateMiscellaneousUnitPrice(decimal quantity)
        {
            decimal unitPrice = 0;
            decimal itemPrice = this.FindMatchingPrice(quantity);
            decimal itemUnitOfMeasureRate = 0;

            if (this.UnitOfMeasureSet != null)
            {
                if (this.UnitOfMeasureSet.QuotingUnitOfMeasureValue != null)
                {
                    itemUnitOfMeasureRate = this.UnitOfMeasureSet.QuotingUnitOfMeasureValue.Value;
                }
            }

            if (this.CalculationType != null)
            {
                string itemPriceByCalculationTypeCode = this.CalculationType.Code;

                if (itemPriceByCalculationTypeCode.Equals("401") 
                    || itemPriceByCalculationTypeCode.Equals("403"))
                {
                    unitPrice = itemPrice;
                }
                else
                {
                    decimal itemPerInverse = 0;

                    if (this.QuantityPerInverse != null)
                    {
                        itemPerInverse = this.QuantityPerInverse.Value;
                    }

                    if (itemPerInverse == 1)
                    {
                        decimal itemRequiredQuantity = 0;

                        if (this.QuantityRequired != null)
                        {
                            itemRequiredQuantity = this.QuantityRequired.Value;
                        }

                        if (itemPriceByCalculationTypeCode.Equals("402"))
                        {
                            unitPrice = itemRequiredQuantity * itemPrice * itemUnitOfMeasureRate;
                        }
                    }
                }

                decimal itemOveragePercentage = 0;

                if (this.OveragePercentage != null)
                {
                    itemOveragePercentage = this.OveragePercentage.Value;
                }

                if (itemOveragePercentage != 0)
                {
                    unitPrice = unitPrice * (1 + (itemOveragePercentage / 100));
                }
            }

            return unitPrice;
        }

        /// <summary>
        /// Returns the unit price for the "005" cost path. Codes "501" and "503" take the tier
        /// price directly. Any other code prices by area: QuantityRequired times tier price times
        /// the quoting unit-of-measure rate times the quoted area, and code "504" also divides the
        /// result by 144. Overage is applied last, and a null CalculationType gives 0.
        /// </summary>
        public decimal CalculateOutsideProcessUnitPrice(decimal quantity)
        {
            decimal unitPrice = 0;
            decimal itemPrice = this.FindMatchingPrice(quantity);

            if (this.CalculationType != null)
            {
                string itemPriceByCalculationTypeCode = this.CalculationType.Code;

                if (itemPriceByCalculationTypeCode.Equals("501")
                    || itemPriceByCalculationTypeCode.Equals("503"))
                {
                    unitPrice = itemPrice;
                }
                else
                {
                    Boolean isDoubleSided = false;

                    if (this.DoubleSided != null)
                    {
                        isDoubleSided = this.DoubleSided.Value;
                    }

                    decimal itemQuotedArea = 0;

                    // SquareInchesOrLbsEstimate, when set, replaces the part size; either way, a
                    // DoubleSided part counts twice.
                    if (this.SquareInchesOrLbsEstimate != null)
                    {
                        itemQuotedArea = this.SquareInchesOrLbsEstimate.Value * (isDoubleSided == true ? 2 : 1);
                    }
                    else
                    {
                        decimal itemLength = 0;

                        if (this.PartLength != null)
                        {
                            itemLength = this.PartLength.Value;
                        }

                        decimal itemWidth = 0;

                        if (this.PartWidth != null)
                        {
                            itemWidth = this.PartWidth.Value;
                        }

                        // Example: part 6 by 4, double sided, gives 48.
                        itemQuotedArea = itemLength * itemWidth * (isDoubleSided == true ? 2 : 1);
                    }

                    decimal itemUnitOfMeasureRate = 0;

                    if (this.UnitOfMeasureSet != null)
                    {
                        if (this.UnitOfMeasureSet.QuotingUnitOfMeasureValue != null)
                        {
                            itemUnitOfMeasureRate = this.UnitOfMeasureSet.QuotingUnitOfMeasureValue.Value;
                        }
                    }

                    decimal itemRequiredQuantity = 0;

                    if (this.QuantityRequired != null)
                    {
                        itemRequiredQuantity = this.QuantityRequired.Value;
                    }

                    // Example: QuantityRequired 1, price 0.5, rate 1, area 48 gives 24; under
                    // "504" that becomes 24 / 144, about 0.1667.
                    unitPrice = itemRequiredQuantity * itemPrice * itemUnitOfMeasureRate * itemQuotedArea;

                    if (itemPriceByCalculationTypeCode.Equals("504"))
                    {
                        if (unitPrice != 0)
                        {
                            unitPrice = unitPrice / 144;
                        }
                    }
                }

                decimal itemOveragePercentage = 0;

                if (this.OveragePercentage != null)
                {
                    itemOveragePercentage = this.OveragePercentage.Value;
                }

                // Overage applies to both the direct and the area-based price, after the "504"
                // division.
                if (itemOveragePercentage != 0)
                {
                    unitPrice = unitPrice * (1 + (itemOveragePercentage / 100));
                }
            }

            return unitPrice;
        }
    }
}
