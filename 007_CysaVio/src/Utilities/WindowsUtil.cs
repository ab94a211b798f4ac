/*
 * Win32 and WPF window helpers. The foreground window's handle is wrapped as a dialog owner so
 * message boxes open over whatever window is in front. WPF windows are flashed or brought forward
 * through their native handles.
 */
using System;
using System.Windows;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Windows.Interop;

namespace CysaVio.Utilities
{
    public class WindowsUtil
    {
        [DllImport("User32.Dll")]
        public static extern IntPtr GetForegroundWindow();

        [DllImport("user32.dll")]
        public static extern IntPtr FindWindow(string lpClassName, string lpWindowName);
        //Flashes the window

        [DllImport("user32.dll")]
        private static extern Int32 FlashWindowEx(ref FlashInfo pfwi);

        private static void Flash(IntPtr hwnd, FlashMode flashMode, int times)
        {
            FlashInfo info = new FlashInfo();

            // FlashWindowEx needs the structure's own byte size here; a dwTimeout of zero uses the
            // default cursor blink rate, and uCount sets how many flashes.
            info.cdSize = Marshal.SizeOf(info);
            info.dwFlags = (int)flashMode;
            info.dwTimeout = 0;
            info.hwnd = hwnd;
            info.uCount = times;

            FlashWindowEx(ref info);
        }//end method Flash
        /// <summary>
        /// Displays a top-most message box.
        /// </summary>
        /// <param name="message"></param>
        /// <param name="caption"></param>
        /// <param name="buttonType"></param>
        /// <param name="messageIcon"></param>
        /// <returns></returns>
        public static DialogResult TopMostMessageBox(string message, string caption, MessageBoxButtons buttonType, MessageBoxIcon messageIcon)
        {
            // The foreground window may belong to another application; its handle becomes the
            // owner, which keeps the box above it.
            IntPtr topMostPtr = GetForegroundWindow();
            return System.Windows.Forms.MessageBox.Show(new WindowWrapper(topMostPtr), message, caption, buttonType, messageIcon);
        }

        public static IntPtr TopMostPonter()
        {
            return GetForegroundWindow();
        }

        public static WindowWrapper TopMostWindow()
        {
            return new WindowWrapper(TopMostPonter());
        }
        /// <summary>
        /// Flashes the current window.
        /// </summary>
        public static void FlashWindow(Window window, FlashMode flashmode, int times)
        {
            // Handle is zero until the WPF window's native window exists, and that zero is what
            // gets passed to Flash then.
            WindowInteropHelper helper = new WindowInteropHelper(window);
            Flash(helper.Handle, flashmode, times);
        }

        /// <summary>
        /// The restore happens before the visibility toggle and Activate, so the window is on
        /// screen and not only minimized when it is activated.
        /// </summary>
        public static void BringWindowToFront(Window window)
        {
            //Is it minimized.
            if (window.WindowState == WindowState.Minimized)
                window.WindowState = WindowState.Normal;
            //Hide and Show it.
            window.Visibility = Visibility.Hidden;
            window.Visibility = Visibility.Visible;
            //Activate it.
            window.Activate();
        }
    }
}
