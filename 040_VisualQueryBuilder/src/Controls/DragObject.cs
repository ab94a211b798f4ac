/*
 * Holds a XAML string and an optional desired size, both settable.
 */
namespace VisualQueryBuilder.Controls
{
    public class DragObject
    {
        public string Xaml { get; set; }
        public System.Windows.Size? DesiredSize { get; set; }
    }
}
