/*
 * Switches, one per related entity, choosing which details are fetched together with an Address.
 * Each one is false unless set.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
	public class AddressDataLoadOptions : BaseDataLoadOptions<Address>
	{
		public bool AddressTypeLoadWithAddress { get; set; }
		public bool StateLoadWithAddress { get; set; }
		public bool CountryWithAddress { get; set; }
		public bool RegionWithAddress { get; set; }
		/// <summary>
		/// The four sales tax slots and their four tax types each have a separate switch.
		/// </summary>
		public bool SalesTax1LoadWithAddress { get; set; }
		public bool SalesTax2LoadWithAddress { get; set; }
		public bool SalesTax3LoadWithAddress { get; set; }
		public bool SalesTax4LoadWithAddress { get; set; }
		public bool SalesTaxType1LoadWithAddress { get; set; }
		public bool SalesTaxType2LoadWithAddress { get; set; }
		public bool SalesTaxType3LoadWithAddress { get; set; }
		public bool SalesTaxType4LoadWithAddress { get; set; }
	}
}
