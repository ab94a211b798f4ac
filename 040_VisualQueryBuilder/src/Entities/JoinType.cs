/*
 * Four join kinds; Inner is value zero and so the default.
 */
namespace VisualQueryBuilder.Entities
{
    public enum JoinType
    {
        Inner,
        Full,
        Left,
        Right
    }
}
