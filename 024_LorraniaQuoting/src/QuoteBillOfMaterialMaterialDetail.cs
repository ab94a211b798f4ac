using System.Windows;
using System.Windows.Controls;
using Lorrania.BusinessObjects;

namespace Lorrania.Quoting
{
    /// <summary>
    /// Detail of a material line of a quote's bill of material: the item detail dialog of the bill
    /// of material (its calculation types follow the item type) with the material fields above it
    /// (part, blank and stock sizes, parts per blank and required), which on save also works out the
    /// stock pieces, the piece weight and the scrap of the material, as Quote's rate update does.
    /// </summary>
    public class QuoteBillOfMaterialMaterialDetail : QuoteBillOfMaterialHardwareDetail
    {
        public QuoteBillOfMaterialMaterialDetail(Lorrania.BusinessObjects.Quote masterQuote, QuoteAssembly parentQuoteAssembly, Item currentItem)
            : base(masterQuote, parentQuoteAssembly, currentItem)
        {
            AddMaterialFields();
        }

        public QuoteBillOfMaterialMaterialDetail(Lorrania.BusinessObjects.Quote masterQuote, QuoteAssembly currentQuoteAssembly)
            : base(masterQuote, currentQuoteAssembly)
        {
            AddMaterialFields();
        }

        private readonly QuoteBillOfMaterialMaterialFields materialFields = new QuoteBillOfMaterialMaterialFields();

        /// <summary>
        /// The material fields in a first row of the form, above the line's other fields.
        /// </summary>
        private void AddMaterialFields()
        {
            mainGrid.RowDefinitions.Insert(0, new RowDefinition { Height = GridLength.Auto });
            foreach (UIElement element in mainGrid.Children)
            {
                Grid.SetRow(element, Grid.GetRow(element) + 1);
            }
            mainGrid.Children.Add(materialFields);
        }

        protected override void SetBinding()
        {
            base.SetBinding();
            materialFields.DataContext = WorkingData;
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
