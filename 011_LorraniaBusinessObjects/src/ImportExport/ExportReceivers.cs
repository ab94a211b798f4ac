/*
 * Row shape for exporting receivers, holding the supplier, receiver and purchase order numbers and
 * the confirm and post dates.
 */
namespace Lorrania.BusinessObjects.ImportExport
{
	using System;
	
	public class ExportReceivers : ExportBaseItem
    {
        public ExportReceivers()
        { 
        
        }
        
		public string Supplier { get; set; }
		public int Receiver { get; set; }
		public int PurchaseOrder { get; set; }
		public DateTime ConfirmedDate { get; set; }
		public DateTime PostDate { get; set; }
        
        /// <summary>
        /// Read in groups of three: title, property name, then a numeric string, as in "P.O." for
        /// PurchaseOrder with "80".
        /// </summary>
        public static string[] Headers = 
        {
			
			"Supplier",   "Supplier", "150",
			"Receiver",   "Receiver",   "80",
			"P.O.",   "PurchaseOrder",   "80",
			"Confirm Date",   "ConfirmedDate",   "100",
			"Post Date",   "PostDate",   "120",
			
		};
	}
}
