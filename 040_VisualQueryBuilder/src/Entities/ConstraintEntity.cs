/*
 * Entity for one table constraint, keyed under its owning table.
 */
using VisualQueryBuilder.Enums;

namespace VisualQueryBuilder.Entities
{
    public class ConstraintEntity : EntityModel
    {
        public string Schema { get; set; }
        private string ChildTable { get; set; }
        private string FKeyCol { get; set; }
        private string RefKeyCol { get; set; }

        public TableEntity Table { get; set; }

        public override EntityType EntityType
        {
            get
            {
                return EntityType.Constraint;
            }
        }

        public override string EntityKey
        {
            get
            {
                // Gives the table's key, a dot and the constraint Name, or an empty string when no
                // table is set.
                return Table != null ? string.Format("{0}.{1}", Table.EntityKey, Name) : string.Empty;
            }
        }
    }
}
