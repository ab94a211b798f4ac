/*
 * Wraps a raw window handle as an IWin32Window so Windows Forms dialogs can use that window as
 * their owner.
 */
using System;
using System.Windows.Forms;

namespace CysaVio.Utilities
{
    public class WindowWrapper : IWin32Window
    {
        private IntPtr _hwnd;
        public WindowWrapper(IntPtr handle)
        {
            _hwnd = handle;
        }
        public IntPtr Handle
        {
            get
            {
                return _hwnd;
            }
        }

    }
}
