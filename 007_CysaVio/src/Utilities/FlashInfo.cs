/*
 * The FLASHWINFO structure and the FLASHW_* flags that WindowsUtil passes to the Win32
 * FlashWindowEx call: the fields in the order Win32 lays them out.
 */
using System;
using System.Runtime.InteropServices;

namespace CysaVio.Utilities
{
    [StructLayout(LayoutKind.Sequential)]
    public struct FlashInfo
    {
        public int cdSize;
        public IntPtr hwnd;
        public int dwFlags;
        public int uCount;
        public int dwTimeout;
    }

    public enum FlashMode
    {
        Stop = 0,
        Caption = 1,
        Tray = 2,
        All = 3,
        Timer = 4,
        TimerNoForeground = 12
    }
}
