	/// <summary>
	/// Holds one quantity tier's quantity, cost price and markup percentage, all nullable.
	/// </summary>
	public class ItemHolder
    {
        public decimal? Quantity { get; set; }
        public decimal? Price { get; set; }
        public decimal? MarkupPercentage { get; set; }
    }
