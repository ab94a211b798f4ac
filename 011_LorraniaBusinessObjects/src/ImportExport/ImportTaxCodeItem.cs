/*
 * Describes one imported tax code: its name, reference and rate.
 */
using System;
namespace Lorrania.BusinessObjects.ImportExport
{
    public class ImportTaxCodeItem : ImportBaseItem
    {
        public ImportTaxCodeItem()
        {
        }

        public String Name { get; set; }
        public String TaxCodeReference { get; set; }
        public Decimal Rate { get; set; }

        /// <summary>
        /// Each group of three is a column heading, the property it fills, and a number kept as
        /// text.
        /// </summary>
        public static String[] Headers = new String[]
        {
            "Name","Name","200",
            "Reference","TaxCodeReference","200",
            "Rate","Rate","100"
        };

    }
}
