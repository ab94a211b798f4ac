/*
 * Extends BaseDataLoadOptions<QuoteAssembly> with fourteen bool flags, each false until set. Some
 * are named after QuoteAssembly itself. Others are named after Item or Operation, but they are
 * still only flags on this object.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
    public class QuoteAssemblyDataLoadOptions : BaseDataLoadOptions<QuoteAssembly>
    {
        public bool UnitOfMeasureSetLoadWithQuoteAssembly { get; set; }
        public bool CalculationTypeLoadWithQuoteAssembly { get; set; }
        public bool RequestForQuoteLineLoadWithQuoteAssembly { get; set; }
        public bool ItemLoadWithQuoteAssembly { get; set; }
        /// <summary>
        /// Named for Item rather than QuoteAssembly. This class lets it be true while
        /// ItemLoadWithQuoteAssembly stays false.
        /// </summary>
        public bool ItemTypeLoadWithItem { get; set; }
        public bool ItemInventoryLoadWithItem { get; set; }
        public bool PartyLoadWithQuoteAssembly { get; set; }
        public bool OperationLoadWithQuoteAssembly { get; set; }
        public bool SetupFormulaLoadWithQuoteAssembly { get; set; }
        public bool RunFormulaLoadWithQuoteAssembly { get; set; }
        /// <summary>
        /// A separate flag from ItemLoadWithQuoteAssembly; the two can hold different values.
        /// </summary>
        public bool ItemLoadWithQuote { get; set; }
        public bool ItemQuoteLoadWithQuoteAssembly { get; set; }
        public bool ParentQuoteLoadWithQuoteAssembly { get; set; }
        /// <summary>
        /// Named for Operation. It is independent of OperationLoadWithQuoteAssembly, and neither
        /// one sets the other.
        /// </summary>
        public bool WorkCenterLoadWithOperation { get; set; }
    }
}
