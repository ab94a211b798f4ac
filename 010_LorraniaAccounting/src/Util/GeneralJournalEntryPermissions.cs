/*
 * Groups the unlock and post security-group module permissions for general journal entries into
 * one settable object.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Accounting.Util
{
    public class GeneralJournalEntryPermissions
    {
        public SecurityGroupModulePermission GeneralJournalEntryUnlockGeneralJournalEntry { get; set; }
        public SecurityGroupModulePermission GeneralJournalEntryPostGeneralJournalEntry { get; set; }
    }
}
