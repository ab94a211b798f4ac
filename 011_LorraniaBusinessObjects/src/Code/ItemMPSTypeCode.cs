namespace Lorrania.BusinessObjects.Code
{
	/// <summary>
	/// A class that contains constant values for MPS types
	/// </summary>
	public class ItemMPSTypeCode
	{
        /// <summary>
        /// Used to indicate if an item is a Forecast type MPS
        /// </summary>
        public const string Forecast = "001";
        /// <summary>
        /// Used to indicate if an item is a MPS Quantity
        /// </summary>
        public const string MPSQuantity = "002";
	}
}
