/*
 * Base for a row read during an import: each row starts selected and not marked duplicate, and
 * CheckDuplicate always reports false unless a subclass overrides it.
 */
namespace Lorrania.BusinessObjects.ImportExport
{
    public class ImportBaseItem
    {
        public bool IsChecked { get; set; } // If user wants to save this item.
        public bool IsDuplicated { get; set; } // If this Description was found in the ERP database already.
        public int Id { get; set; }

        public ImportBaseItem()
        {
            this.IsChecked = true;
            this.IsDuplicated = false;
        }

        public virtual bool CheckDuplicate( object dbItem )
        {
            return( false );
        }
    }
}
