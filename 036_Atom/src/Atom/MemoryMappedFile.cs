using System;

namespace Atom
{
    public class MemoryMappedFile : IDisposable
    {
        private static readonly IntPtr InvalidHandleValue = new IntPtr(-1);

        private uint mnSize;
        private unsafe void* mhFile;
        private unsafe void* mhMapping;
        private unsafe byte* mpData;

        private void Cleanup()
        {
            ReleaseNative();
        }

        // Clear memory
        private unsafe void ReleaseNative()
        {
            if (mpData != null) { NativeMethods.UnmapViewOfFile(mpData); mpData = null; }
            if (mhMapping != null) { NativeMethods.CloseHandle(mhMapping); mhMapping = null; }
            if (new IntPtr(mhFile) != InvalidHandleValue) { NativeMethods.CloseHandle(mhFile); mhFile = InvalidHandleValue.ToPointer(); }
        }

        // Return the memory mapped files size
        public uint Size
        {
            get
            {
                return mnSize;
            }
        }

        // Returns the data pointer of the memory mapped file
        public unsafe byte* Data
        {
            get
            {
                return mpData;
            }
        }

        // Called from Dispose
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Dispose of any managed resources, if any
                // Now dispose of native resources in the finalizer
                Cleanup();
            }
            else
            {
                ReleaseNative();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        ~MemoryMappedFile()
        {
            Dispose(false);
        }
    }
}
