/*
 * Contract for any object with a readable and writable selection flag.
 */
namespace VisualQueryBuilder.DesignerItems
{
    public interface ISelectable
    {
        bool IsSelected { get; set; }
    }
}
