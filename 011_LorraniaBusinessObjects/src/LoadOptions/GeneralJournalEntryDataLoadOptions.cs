/*
 * One switch, false until set, covers the status record of a GeneralJournalEntry.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.BusinessObjects.LoadOptions
{
	public class GeneralJournalEntryDataLoadOptions : BaseDataLoadOptions<GeneralJournalEntry>
	{
		public bool GeneralJournalEntryStatusLoadWithGeneralJournalEntry { get; set; }
		
		
		public GeneralJournalEntryDataLoadOptions()
	    {
	    }
	}
}
