/*
 * Import row carrying one Description; the static, publicly writable Headers array holds three
 * strings for that column.
 */
using System;

namespace Lorrania.BusinessObjects.ImportExport
{
    public class ImportShipViaItem : ImportBaseItem
    {
        public ImportShipViaItem()
        {
        }

        public String Description { get; set; }

        public static string[] Headers =
        {
            "Description", "Description", "200"
        };
    }
}
