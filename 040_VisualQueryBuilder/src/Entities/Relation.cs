/*
 * A join drawn between two columns of the designer: the query joins the destination column's table
 * to the source column's table (or the other way round) with JoinType, Inner unless changed.
 */
namespace VisualQueryBuilder.Entities
{
    public class Relation
    {
        public Relation(ColumnEntity source, ColumnEntity destination)
        {
            Source = source;
            Destination = destination;
        }

        public ColumnEntity Source { get; set; }

        public ColumnEntity Destination { get; set; }

        public JoinType JoinType { get; set; }
    }
}
