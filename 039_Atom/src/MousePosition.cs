using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Media;

namespace Atom
{
    /// <summary>
    /// The mouse position relative to a visual, read from the system cursor, so it is right even
    /// where WPF's Mouse.GetPosition is not (during drag and drop).
    /// </summary>
    public static class MousePosition
    {
        [StructLayout(LayoutKind.Sequential)]
        struct POINT { public int X, Y; }

        [DllImport("user32.dll")]
        static extern bool GetCursorPos(out POINT pt);

        public static Point Get(Visual relativeTo)
        {
            POINT pt;
            GetCursorPos(out pt);
            return relativeTo.PointFromScreen(new Point(pt.X, pt.Y));
        }
    }
}
