/*
 * Column layout for importing salespeople; each Headers triple is a heading, a property name and a
 * number kept as text.
 */
using System;
namespace Lorrania.BusinessObjects.ImportExport
{
    public class ImportSalesPersonItem : ImportBaseItem
    {
        public ImportSalesPersonItem()
        {
        }

        public String Name { get; set; }
        public String Reference { get; set; }

        public static String[] Headers = new String[]
        {
            "Name","Name","200",
            "Reference","Reference","200"
        };

    }
}
