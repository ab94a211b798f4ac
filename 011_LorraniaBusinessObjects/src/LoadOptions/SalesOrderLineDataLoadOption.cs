using System.Linq;
using System.Data.Linq;
using System.Linq.Expressions;
using CysaVio;

namespace Lorrania.BusinessObjects.LoadOptions
{
    /// <summary>
    /// The SalesOrderLineDataLoadOption is used to specify that related objects
    /// should be retrieved from the database for SalesOrderLine objects.
    /// This is used mainly for optimization to reduce the number
    /// of database calls over the network to pull the data required on the page.
    /// </summary>
    public class SalesOrderLineDataLoadOption : BaseDataLoadOptions<SalesOrderLine>
    {
        /// <summary>
        /// Gets or sets a value indicating whether to load SalesOrderLine data with the Item related object
        /// </summary>
        public bool ItemLoadWithSalesOrderLine { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether to load SalesOrderLine data with the ItemInventory related object
        /// </summary>
        public bool ItemInventoryLoadWithItem { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether to load SalesOrderLine data with the ItemType related object
        /// </summary>
        public bool ItemTypeLoadWithItem { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to load SalesOrderLine data with the UnitOfMessureSet related object
        /// </summary>
        public bool UnitOfMessureSetLoadWithSalesOrderLine { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to load SalesOrderLine data with the GeneralLedger related object
        /// </summary>
        public bool GeneralLedgerLoadWithSalesOrderLine { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to load SalesOrderLine data with the KitComponentsShowType related object
        /// </summary>
        public bool KitComponentsShowTypeLoadWithSalesOrderLine { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to load SalesOrderLine data with the Kits related object
        /// </summary>
        public bool KitsLoadWithSalesOrderLine { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether to load SalesOrderLine data with the item related object
        /// </summary>
        public bool ItemLoadWithKits { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to load SalesOrderLine data with the Party related object
        /// </summary>
        public bool PartyLoadWithSalesOrderLine { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to load SalesOrderLine data with the Address related object
        /// </summary>
        public bool AddressLoadWithSalesOrderLine { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to load SalesOrderLine data with the SalesTax1 related object
        /// </summary>
        public bool SalesTax1LoadWithAddress { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to load SalesOrderLine data with the SalesTax2 related object
        /// </summary>
        public bool SalesTax2LoadWithAddress { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to load SalesOrderLine data with the SalesTax3 related object
        /// </summary>
        public bool SalesTax3LoadWithAddress { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to load SalesOrderLine data with the SalesTax4 related object
        /// </summary>
        public bool SalesTax4LoadWithAddress { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to load SalesOrderLine data with the SalesTaxType1 related object
        /// </summary>
        public bool SalesTaxType1LoadWithAddress { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to load SalesOrderLine data with the SalesTaxType2 related object
        /// </summary>
        public bool SalesTaxType2LoadWithAddress { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to load SalesOrderLine data with the SalesTaxType3 related object
        /// </summary>
        public bool SalesTaxType3LoadWithAddress { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to load SalesOrderLine data with the SalesTaxType4 related object
        /// </summary>
        public bool SalesTaxType4LoadWithAddress { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to load SalesOrderLine data with the Quote related object
        /// </summary>
        public bool QuoteLoadWithSalesOrderLine { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to load SalesOrderLine data with the HardwareCertification related object
        /// </summary>
        public bool HardwareCertificationLoadWithSalesOrderLine { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to load SalesOrderLine data with the MaterialCertification related object
        /// </summary>
        public bool MaterialCertificationLoadWithSalesOrderLine { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to load SalesOrderLine data with the OutsideProcessingCertification related object
        /// </summary>
        public bool OutsideProcessingCertificationLoadWithSalesOrderLine { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to load SalesOrderLine data with the SalesOrderLineItemType related object
        /// </summary>
        public bool SalesOrderLineItemTypeLoadWithSalesOrderLine { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to load SalesOrderLine data with the SalesOrderStatus related object
        /// </summary>
        public bool SalesOrderStatusLoadWithSalesOrderLine { get; set; }
        public bool AlternateUnitOfMessureSetLoadWithSalesOrderLine { get; set; }
    }
}
