/*
 * Lists the four sides plus None, and None is the zero default.
 */
namespace VisualQueryBuilder.DesignerItems
{
    /// <summary>
    /// Specifies the orientation of the adorner.
    /// </summary>
    public enum ConnectorOrientation
    {
        None,
        Left,
        Top,
        Right,
        Bottom
    }
}
