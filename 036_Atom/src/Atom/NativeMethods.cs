/*
 * Declares kernel32 calls that unmap a mapped view and close a handle, each recording the last
 * error.
 */
using System.Runtime.InteropServices;

namespace Atom
{
    internal static class NativeMethods
    {
        [DllImport("kernel32.dll", SetLastError = true)]
        internal static extern unsafe int UnmapViewOfFile(void* baseAddress);

        [DllImport("kernel32.dll", SetLastError = true)]
        internal static extern unsafe int CloseHandle(void* handle);
    }
}
