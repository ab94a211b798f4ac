/*
 * Works out the extended amount of a received purchase line: a base cost from quantity, price and
 * vendor unit, then up to four taxes from the parent receiving when the line is taxable, then
 * three miscellaneous charges. Taxes two to four can compound on the taxes before them, depending
 * on the billing address's tax types, and each can be rounded to the currency's digits. The result
 * goes to ExtendedAmount, or null when the line has no receiving.
 */
using System;

namespace Lorrania.BusinessObjects
{
    public class PurchaseItemHistoryQuery : PurchaseOrderReceivingLine
    {

        /// <summary>
        /// Call after the line's quantity, price, vendor unit, taxable flag, miscellaneous amounts
        /// and receiving are set; each call overwrites ExtendedAmount.
        /// </summary>
        public void Calculate(
            SalesTaxRoundingType salesTaxRoundingType,
            int currencyDigits)
        {
            PurchaseOrderReceiving purchaseOrderReceiving = PurchaseOrderReceiving;
            
            if (purchaseOrderReceiving != null)
            {
                // Rounding is on only when a rounding type is passed and its Code is "002"; any
                // other code, or a null type, leaves every amount unrounded.
                bool applySalesTaxRounding = (salesTaxRoundingType != null && salesTaxRoundingType.Code == "002");

                decimal tax1Amount = 0;
                decimal tax2Amount = 0;
                decimal tax3Amount = 0;
                decimal tax4Amount = 0;

                // A null quantity, vendor unit or price each counts as zero, so any one of them
                // missing makes the base amount 0.
                decimal quantity = 0;
                if (Quantity != null)
                    quantity = (decimal)Quantity;

                decimal itemPurchUnit = 0;
                if (VendorUnit != null)
                    itemPurchUnit = (decimal)VendorUnit;

                decimal unitCost = 0;
                if (Price != null)
                    unitCost = (decimal)Price;

                // Example: quantity 10, price 2.50 and vendor unit 1 give 10 * 2.50 * 1 = 25.00.
                decimal extendedAmount = quantity * unitCost * itemPurchUnit;


                //apply tax on this line
                if (Taxable == true)
                {

                    decimal tax1Rate = 0;
                    if (purchaseOrderReceiving.SalesTax1Rate != null)
                    {
                        tax1Rate = (decimal)purchaseOrderReceiving.SalesTax1Rate;
                    }

                    decimal tax2Rate = 0;
                    if (purchaseOrderReceiving.SalesTax2Rate != null)
                    {
                        tax2Rate = (decimal)purchaseOrderReceiving.SalesTax2Rate;
                    }

                    decimal tax3Rate = 0;
                    if (purchaseOrderReceiving.SalesTax3Rate != null)
                    {
                        tax3Rate = (decimal)purchaseOrderReceiving.SalesTax3Rate;
                    }

                    decimal tax4Rate = 0;
                    if (purchaseOrderReceiving.SalesTax4Rate != null)
                    {
                        tax4Rate = (decimal)purchaseOrderReceiving.SalesTax4Rate;
                    }

                    /*
                    Code	Name	                    can have more then one
                    001	    None	                    FALSE
                    101	    Compounded	                TRUE
                    102	    Simple	                    FALSE
                    103	    Compounded on Subtotal	    FALSE
                    */

                    decimal taxTotal = 0;
                    // Rates are percentages: with 25.00 and a tax 1 rate of 8, tax1Amount is 25.00
                    // * 0.08 = 2.00. Tax 1 needs no billing address and never compounds.
                    tax1Amount = extendedAmount * (tax1Rate / 100);
                    if (applySalesTaxRounding)
                    {
                        tax1Amount = Math.Round(tax1Amount, currencyDigits);
                    }
                    taxTotal += tax1Amount;

                    // Without a billing address only tax 1 applies; taxes 2 to 4 stay zero.
                    Address billingAddress = purchaseOrderReceiving.BillingAddress;
                    if (billingAddress != null)
                    {
                        // Tax 2 is governed by SalesTaxType1, tax 3 by SalesTaxType2 and tax 4 by
                        // SalesTaxType3; a null type skips that tax, but the later taxes still
                        // run.
                        if (billingAddress.SalesTaxType1 != null)
                        {
                            if (billingAddress.SalesTaxType1.Code == "001")
                            {
                                //None
                                tax2Amount += extendedAmount * (tax2Rate / 100);
                            }
                            else
                            {
                                // Any code other than "001" taxes the running total: with 25.00, a
                                // tax 1 of 2.00 and a rate of 5, tax 2 is 27.00 * 0.05 = 1.35.
                                tax2Amount += (extendedAmount + taxTotal) * (tax2Rate / 100);
                            }

                            if (applySalesTaxRounding)
                            {
                                // Math.Round defaults to banker's rounding, so 0.125 at two digits
                                // becomes 0.12; a currencyDigits value outside 0 to 28 throws
                                // here.
                                tax2Amount = Math.Round(tax2Amount, currencyDigits);
                            }

                            taxTotal += tax2Amount;
                        }

                        if (billingAddress.SalesTaxType2 != null)
                        {
                            if (billingAddress.SalesTaxType2.Code == "001")
                            {
                                //None
                                tax3Amount += extendedAmount * (tax3Rate / 100);
                            }
                            else
                            {
                                tax3Amount += (extendedAmount + taxTotal) * (tax3Rate / 100);
                            }

                            if (applySalesTaxRounding)
                            {
                                tax3Amount = Math.Round(tax3Amount, currencyDigits);
                            }

                            taxTotal += tax3Amount;
                        }

                        if (billingAddress.SalesTaxType3 != null)
                        {
                            if (billingAddress.SalesTaxType3.Code == "001")
                            {
                                //None
                                tax4Amount += extendedAmount * (tax4Rate / 100);
                            }
                            else
                            {
                                tax4Amount += (extendedAmount + taxTotal) * (tax4Rate / 100);
                            }

                            if (applySalesTaxRounding)
                            {
                                tax4Amount = Math.Round(tax4Amount, currencyDigits);
                            }

                            taxTotal += tax4Amount;
                        }
                    }

                    if (applySalesTaxRounding)
                    {
                        taxTotal = Math.Round(taxTotal, currencyDigits);
                    }

                    // Tax is added before the miscellaneous charges, so those charges are never
                    // taxed.
                    extendedAmount += taxTotal;

                }//Taxble == True

                decimal miscAmount1 = 0;
                if (MiscellaneousAmount1 != null)
                    miscAmount1 = (decimal)MiscellaneousAmount1;

                decimal miscAmount2 = 0;
                if (MiscellaneousAmount2 != null)
                    miscAmount2 = (decimal)MiscellaneousAmount2;

                decimal miscAmount3 = 0;
                if (MiscellaneousAmount3 != null)
                    miscAmount3 = (decimal)MiscellaneousAmount3;

                // Continuing the examples, 28.35 plus charges of 1, null and 2 gives 31.35; the
                // charges are added whether or not the line is taxable.
                decimal totalMiscAmount = miscAmount1 + miscAmount2 + miscAmount3;
                extendedAmount += totalMiscAmount;


                this.ExtendedAmount = extendedAmount;
            }
            else
            {
                // Without a receiving there are no tax rates, so the amount is cleared rather than
                // left over from an earlier call.
                this.ExtendedAmount = null;
            }
        }
    }
}
