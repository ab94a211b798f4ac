/*
 * Three end markers for a connection, with None as the zero default.
 */
namespace VisualQueryBuilder.DesignerItems
{
    /// <summary>
    /// Available symbols for the end of the connection.
    /// </summary>
    public enum ArrowSymbol
    {
        None,
        Arrow,
        Diamond
    }
}
