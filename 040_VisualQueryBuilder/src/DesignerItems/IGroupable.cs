/*
 * Contract for items with a fixed ID, a settable parent ID and a group flag.
 */
using System;

namespace VisualQueryBuilder.DesignerItems
{
    public interface IGroupable
    {
        Guid ID { get; }
        Guid ParentID { get; set; }
        Boolean IsGroup { get; set; }
    }

}
