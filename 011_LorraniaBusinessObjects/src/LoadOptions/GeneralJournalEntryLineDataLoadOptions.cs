/*
 * Adds three bool flags to BaseDataLoadOptions<GeneralJournalEntryLine>, each false until set.
 * Their names end in GeneralJournalEntry rather than the line type.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
    public class GeneralJournalEntryLineDataLoadOptions : BaseDataLoadOptions<GeneralJournalEntryLine>
    {
        public bool GeneralLedgerAccountLoadWithGeneralJournalEntry { get; set; }
        public bool PartyLoadWithGeneralJournalEntry { get; set; }
        public bool UserLoadWithGeneralJournalEntry { get; set; }
    }
}
