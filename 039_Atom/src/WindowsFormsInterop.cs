using System;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;

namespace Atom
{
    /// <summary>
    /// Windows Forms dialogs that WPF lacks, shown over a WPF window.
    /// </summary>
    public static class WindowsFormsInterop
    {
        class Win32Window : System.Windows.Forms.IWin32Window
        {
            public Win32Window(Window owner) { Handle = new WindowInteropHelper(owner).Handle; }
            public IntPtr Handle { get; private set; }
        }

        /// <summary>
        /// The colour picked, or the given colour when the dialog is cancelled.
        /// </summary>
        public static Color ChooseColor(Window owner, Color color, bool fullOpen)
        {
            using (var dlg = new System.Windows.Forms.ColorDialog())
            {
                dlg.Color = System.Drawing.Color.FromArgb(color.A, color.R, color.G, color.B);
                dlg.FullOpen = fullOpen;
                var result = owner == null ? dlg.ShowDialog() : dlg.ShowDialog(new Win32Window(owner));
                if (result != System.Windows.Forms.DialogResult.OK)
                    return color;
                return Color.FromArgb(dlg.Color.A, dlg.Color.R, dlg.Color.G, dlg.Color.B);
            }
        }
    }
}
