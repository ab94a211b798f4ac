/*
 * Adds one bool flag, false until set, to BaseDataLoadOptions<GeneralLedgerSummaryTotal>.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
    public class GeneralLedgerSummaryTotalDataLoadOptions : BaseDataLoadOptions<GeneralLedgerSummaryTotal>
    {
        public bool GeneralLedgerAccountLoadWithGeneralLedgerSummaryTotal { get; set; }
    }
}
