/*
 * Holds one payment term row read for import; the rows come from Terms.csv, with one property for
 * each of its columns.
 */
namespace Lorrania.BusinessObjects.ImportExport
{
    public class ImportTerm : ImportBaseItem
    {
        /// <summary>
        /// Entries come in groups of three: heading text, the name of the property it fills, and a
        /// numeric string; for example, Discount Percent fills DiscountPercentage.
        /// </summary>
        public static string[] Headers = new string[]
        {
            "Description",
                "Description",
                "200",

             "DueDays",
                "DueDays",
                "80",

            "DiscountDays",
                "DiscountDays",
                "80",

            "Discount Percent",
                "DiscountPercentage",
                "80",
        };

        public ImportTerm()
            : base()
        {
        }

        #region Representation of Terms.csv
        public string Description { get; set; }
        public int DueDays { get; set; }
        public int DiscountDays { get; set; }
        public decimal DiscountPercentage { get; set; }
        #endregion Representation of Terms.csv
    }
}
