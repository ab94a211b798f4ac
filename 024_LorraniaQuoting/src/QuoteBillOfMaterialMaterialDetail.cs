using Lorrania.BusinessObjects;

namespace Lorrania.Quoting
{
    /// <summary>
    /// Detail of a material line of a quote's bill of material: the item detail dialog of the bill
    /// of material (its calculation types follow the item type), which on save also works out the
    /// stock pieces, the piece weight and the scrap of the material, as Quote's rate update does.
    /// </summary>
    public class QuoteBillOfMaterialMaterialDetail : QuoteBillOfMaterialHardwareDetail
    {
        public QuoteBillOfMaterialMaterialDetail(Lorrania.BusinessObjects.Quote masterQuote, QuoteAssembly parentQuoteAssembly, Item currentItem)
            : base(masterQuote, parentQuoteAssembly, currentItem)
        {
        }

        public QuoteBillOfMaterialMaterialDetail(Lorrania.BusinessObjects.Quote masterQuote, QuoteAssembly currentQuoteAssembly)
            : base(masterQuote, currentQuoteAssembly)
        {
        }

        protected override bool SaveData()
        {
            QuoteAssembly quoteAssembly = WorkingData as QuoteAssembly;
            if (quoteAssembly != null)
            {
                quoteAssembly.StockPieces = quoteAssembly.CalculateStockPieces();
                quoteAssembly.PartsPerBlankScrapPercentage = quoteAssembly.CalculatePartsPerBlankScrapPercentage();
                quoteAssembly.PieceWeight = quoteAssembly.CalculateStockPiecesWeight();
                quoteAssembly.StockPiecesScrapPercentage = quoteAssembly.CalculateStockPiecesScrapPercentage();
            }
            return base.SaveData();
        }
    }
}
