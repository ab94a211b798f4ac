namespace Lorrania.BusinessObjects.Code
{
	/// <summary>
	/// A class that contains constant values for calculation types
	/// </summary>
	public class CalculationTypeCode
	{
        /// <summary>
        /// Price based on item's calculation.
        /// </summary>
        public const string StandardPiecePriceCode = "101";

		/// <summary>
        /// The cost of individual items.
		/// </summary>
        public const string StandardCalculateCode = "102";

		/// <summary>
        /// Combined cost of items.
		/// </summary>
        public const string StandardLotPriceCode = "103";



        /// <summary>
        /// Price of one part based on item's formula.
        /// </summary>
        public const string MaterialSinglePartPriceCode = "201";


        /// <summary>
        /// The cost of individual items, calculated based on the item's formula.
        /// </summary>
        public const string MaterialCalculateIncludeScrapCode = "202";


        /// <summary>
        /// The cost of individual items, calculated as if there were no scrap percentage on the definition.
        /// </summary>
        public const string MaterialCalculateWithoutScrapCode = "203";


        /// <summary>
        /// Input an amount to calculate the amortization. 
        /// </summary>
        public const string MaterialAmortizeCode = "204";


        /// <summary>
        /// Combined cost of items.
        /// </summary>
        public const string MaterialLotPriceCode = "205";


        /// <summary>
        /// The cost of individual items, calculated based on the item's formula.
        /// </summary>
        public const string MaterialCalculateBlanksIncludeScrapCode = "206";


        /// <summary>
        /// The cost of individual items, calculated  as if there were no scrap percentage on the definition.
        /// </summary>
        public const string MaterialCalculateBlanksWithoutScrapCode = "207";


        /// <summary>
        /// Weight of individual items, calculated based on the item's unit of measure.
        /// </summary>
        public const string PieceWeight = "208";


        /// <summary>
        /// Price based on item's calculation.
        /// </summary>
        public const string HardwarePiecePriceCode = "301";


        /// <summary>
        /// The cost of individual items.
        /// </summary>
        public const string HardwareCalculateCode = "302";


        /// <summary>
        /// Combined cost of items
        /// </summary>
        public const string HardwareLotPriceCode = "303";


        /// <summary>
        /// Price based on item's calculation.
        /// </summary>
        public const string MiscellaneousPiecePriceCode = "401";


        /// <summary>
        /// The cost of individual items.
        /// </summary>
        public const string MiscellaneousCalculateCode = "402";

        /// <summary>
        /// Combined cost of items
        /// </summary>
        public const string MiscellaneousLotPriceCode = "403";

        /// <summary>
        /// The cost of individual items
        /// </summary>
        public const string OutsideProcessPiecePriceCode = "501";

        /// <summary>
        /// The cost of individual items, calculated based on item's calculation.
        /// </summary>
        public const string OutsideProcessCalculateCode = "502";


        /// <summary>
        /// Combined cost of items
        /// </summary>
        public const string OutsideProcessLotPriceCode = "503";


        /// <summary>
        /// The cost of individual items, calculates the square footage based on line measurements and item's formula.
        /// </summary>
        public const string OutsideProcessCalculateSquareFootCode = "504";


        /// <summary>
        /// The cost of individual items, calculates the square meters based on line measurements and item's formula.
        /// </summary>
        public const string OutsideProcessCalculateSquareMeterCode = "505";


        /// <summary>
        /// Returns each component's cost.
        ///  This option is only available for Kit type Item.
        /// </summary>
        public const string KitPiecePriceCode = "601";

        /// <summary>
        ///  This option is only available for Kit type Item.
        /// </summary>
        public const string KitCalculateCode = "602";


        /// <summary>
        /// Combined cost of items.
        ///  This option is only available for Kit type Item.
        /// </summary>
        public const string KitLotPriceCode = "603";


        /// <summary>
        /// Represents the code and the constant associated to item type Standard
        /// </summary>
        public const int StandardType = 1;
        /// <summary>
        /// Represents the code and the constant associated to item type Material
        /// </summary>
        public const int MaterialType = 2;
        /// <summary>
        /// Represents the code and the constant associated to item type Hardware
        /// </summary>
        public const int HardwareType = 3;
        /// <summary>
        /// Represents the code and the constant associated to item type Miscellaneous Process
        /// </summary>
        public const int MiscellaneousProcessType = 4;
        /// <summary>
        /// Represents the code and the constant associated to item type OutsideProcess
        /// </summary>
        public const int OutsideProcessType = 5;
        /// <summary>
        /// Represents the code and the constant associated to item type Kit
        /// </summary>
        public const int KitType = 6;
	}
}
