/*
 * Holds one row of period-bucketed figures for a part number and revision. The row has a Type
 * string and twenty-six decimal values, Period01 through Period26, and no logic of its own.
 */
using System;
namespace Lorrania.WorkOrders.Util
{
	public class MPSDataByPeriod
	{
		// Properties
		public string PartNumber { get; set; }
		public string Revision { get; set; }
		public string Type { get; set; }
		/// <summary>
		/// Each period is a separate decimal property, so any code that reads periods by number
		/// must map each number to its property name. Periods that are never set stay at zero.
		/// </summary>
		public decimal Period01 { get; set; }
		public decimal Period02 { get; set; }
		public decimal Period03 { get; set; }
		public decimal Period04 { get; set; }
		public decimal Period05 { get; set; }
		public decimal Period06 { get; set; }
		public decimal Period07 { get; set; }
		public decimal Period08 { get; set; }
		public decimal Period09 { get; set; }
		public decimal Period10 { get; set; }
		public decimal Period11 { get; set; }
		public decimal Period12 { get; set; }
		public decimal Period13 { get; set; }
		public decimal Period14 { get; set; }
		public decimal Period15 { get; set; }
		public decimal Period16 { get; set; }
		public decimal Period17 { get; set; }
		public decimal Period18 { get; set; }
		public decimal Period19 { get; set; }
		public decimal Period20 { get; set; }
		public decimal Period21 { get; set; }
		public decimal Period22 { get; set; }
		public decimal Period23 { get; set; }
		public decimal Period24 { get; set; }
		public decimal Period25 { get; set; }
		public decimal Period26 { get; set; }
	}
}
