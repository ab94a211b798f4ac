/*
 * Kinds of schema object, with Column at zero as the default.
 */
namespace VisualQueryBuilder.Enums
{
    public enum EntityType
    {
        Column,
        Table,
        Schema,
        Database,
        Constraint,
    }
}
