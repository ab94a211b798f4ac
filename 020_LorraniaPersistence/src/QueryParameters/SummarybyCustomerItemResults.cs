/*
 * Holds one row of a customer and part summary: text columns that name the customer, part and
 * type, a total, a percentage and twenty-six period amounts.
 */
using System;

namespace Lorrania.Persistence.QueryParameters
{
    /// <summary>
    /// Only stores values, with no logic of its own, so nothing here derives Total or Percentage
    /// from the period columns. Whoever fills the object must keep those figures consistent with
    /// the periods.
    /// </summary>
    public class SummarybyCustomerItemResults
    {
        public string CustomerName { get; set; }
        public string PartNumber { get; set; }
        public string Type { get; set; }
        public Decimal Total { get; set; }
        public Decimal Percentage { get; set; }
        /// <summary>
        /// Period01 to Period26 are separate properties rather than an array, so code that reads a
        /// period by position has to name each property.
        /// </summary>
        public Decimal Period01 { get; set; }
        public Decimal Period02 { get; set; }
        public Decimal Period03 { get; set; }
        public Decimal Period04 { get; set; }
        public Decimal Period05 { get; set; }
        public Decimal Period06 { get; set; }
        public Decimal Period07 { get; set; }
        public Decimal Period08 { get; set; }
        public Decimal Period09 { get; set; }
        public Decimal Period10 { get; set; }
        public Decimal Period11 { get; set; }
        public Decimal Period12 { get; set; }
        public Decimal Period13 { get; set; }
        public Decimal Period14 { get; set; }
        public Decimal Period15 { get; set; }
        public Decimal Period16 { get; set; }
        public Decimal Period17 { get; set; }
        public Decimal Period18 { get; set; }
        public Decimal Period19 { get; set; }
        public Decimal Period20 { get; set; }
        public Decimal Period21 { get; set; }
        public Decimal Period22 { get; set; }
        public Decimal Period23 { get; set; }
        public Decimal Period24 { get; set; }
        public Decimal Period25 { get; set; }
        public Decimal Period26 { get; set; }
    }
}
