/*
 * Holds one catalog entry row staged for import with every value kept as a string, and flags it as
 * a duplicate of an existing Item when their part numbers match.
 */
using System;

namespace Lorrania.BusinessObjects.ImportExport
{
    public class ImportItem : ImportBaseItem
    {
        public ImportItem()
        {
        }

        public Division iDivision { get; set; }
        public string Status { get; set; }
        public string Type { get; set; }
        public string PartNumber { get; set; }
        public string Description { get; set; }
        public string Price { get; set; }
        public string UserDefinedDecimal1 { get; set; }

        /// <summary>
        /// Flat list of triples of column caption, property name and column width, so column i
        /// starts at index 3*i; for example, Price is the fifth triple, at indexes 12 to 14.
        /// </summary>
        public static string[] Headers = {
                                    "Status","Status","50",
                                    "Type","Type","50",
                                    "PartNumber","PartNumber","200",
                                    "Description","Description","200",
                                    "Price","Price","100"
        };

        public override bool CheckDuplicate(Object dbItem)
        {
            Item dbo = (Item)dbItem;
            // A null or blank part number is never a duplicate; otherwise the trimmed value is
            // compared case-sensitively with the stored, untrimmed PartNumber.
            if (this.PartNumber != null && this.PartNumber.Trim().Length > 0)
            {
                if (this.PartNumber.Trim().Equals(dbo.PartNumber))
                {
                    this.IsDuplicated = true;
                    this.IsChecked = false;
                    return true;
                }
            }
            return false;
        }

    }
}
