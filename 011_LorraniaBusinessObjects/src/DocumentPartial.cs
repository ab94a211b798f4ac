/*
 * Gives Document the base-class Id, backed by DocumentPK, and an ApprovedBy alias for the User
 * association.
 */
namespace Lorrania.BusinessObjects
{
    public partial class Document
    {
        #region BusinessEntityBase Partial Class

        public override int Id
        {
            get
            {
                return this.DocumentPK;
            }
            set
            {
                this.DocumentPK = value;
            }
        }
        #endregion

        /// <summary>
        /// Convenience table to get the person that approved this document.
        /// </summary>
        public User ApprovedBy
        {
            get
            {
                return this.User;
            }
            set
            {
                // Goes through the User setter, which resets ApprovedByFK and moves this document
                // between the old and new users' Documents collections.
                this.User = value;
            }
        }
    }
}
