/*
 * Load options for ItemSerialNumber: five flags, each default false, for loading its country,
 * customer, item, invoice line and state alongside it.
 */
using System.Data.Linq;

namespace Lorrania.BusinessObjects.LoadOptions
{
    public class ItemSerialNumberDataLoadOptions : BaseDataLoadOptions<ItemSerialNumber>
    {
        public bool CountryLoadWithItemSerialNumber { get; set; }
        public bool CustomerLoadWithItemSerialNumber { get; set; }
        public bool ItemLoadWithItemSerialNumber { get; set; }
        public bool InvoiceLineLoadWithItemSerialNumber { get; set; }
        public bool StateLoadWithItemSerialNumber { get; set; }
    }
}
