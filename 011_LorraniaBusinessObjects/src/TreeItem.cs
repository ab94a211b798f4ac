/*
 * Links a tree node number to an optional stored item; ItemId may be null while Id always has a
 * value.
 */
namespace Lorrania.BusinessObjects
{
    public class TreeItem
    {
        /// <summary>
        /// path reference
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// Database reference number
        /// </summary>
        public int? ItemId { get; set; }
    }
}
