using System.Data.Linq;
using CysaVio;
using System.Linq.Expressions;

namespace Lorrania.BusinessObjects.LoadOptions
{
    public class ManifestDataLoadOptions : BaseDataLoadOptions<Manifest>
    {
        /// <summary>
        /// Gets or sets a value indicating whether to load manifest data with the AcceptedBy related object
        /// </summary>
        public bool AcceptedByLoadWithManifest { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to load manifest data with the BillingAddress related object
        /// </summary>
        public bool BillingAddressLoadWithManifest { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to load manifest data with the Customer related object
        /// </summary>
        public bool CustomerLoadWithManifest { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to load manifest data with the Division related object
        /// </summary>
        public bool DivisionLoadWithManifest { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to load manifest data with the FreightCode related object
        /// </summary>
        public bool FreightCodeLoadWithManifest { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to load manifest data with the ManifestStatus related object
        /// </summary>
        public bool ManifestStatusLoadWithManifest { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to load manifest data with the ShippingAddress related object
        /// </summary>
        public bool ShippingAddressLoadWithManifest { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to load manifest data with the ShipVia related object
        /// </summary>
        public bool ShipViaLoadWithManifest { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to load manifest data with the Vendor related object
        /// </summary>
        public bool VendorLoadWithManifest { get; set; }
    }
}
