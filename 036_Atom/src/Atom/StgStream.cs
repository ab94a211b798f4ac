/*
 * Exposes an OpenMcdf CfbStream as a .NET Stream and holds a list of StgStorage objects. It
 * reports itself readable, writable and seekable without condition. Both disposal routes go
 * through Close before the base Stream disposal.
 */
using System.Collections.Generic;
using System.IO;
using OpenMcdf;

namespace Atom
{
    // Stream stuff
    public partial class StgStream : Stream
    {
        private CfbStream mpStream;
        private readonly List<StgStorage> mStorages;

        private void Cleanup()
        {
            Close();
        }

        private void ReleaseNative()
        {
            Close();
        }

        ~StgStream()
        {
            Dispose(false);
        }

        /// <summary>
        /// Returns true regardless of how the stream was opened, and so do CanWrite and CanSeek.
        /// </summary>
        public override bool CanRead
        {
            get
            {
                return true;
            }
        }

        public override bool CanWrite
        {
            get
            {
                return true;
            }
        }

        public override bool CanSeek
        {
            get
            {
                return true;
            }
        }

        // Stream
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Dispose of any managed resources, if any
                // Now dispose of native resources in the finalizer
                try {
                    Cleanup();
                } finally {
                    // Sitting in the finally block, this ensures base Stream disposal runs even
                    // when Close throws.
                    base.Dispose(true);
                }
            }
            else
            {
                // The finalizer path mirrors the disposing path. The base is still disposed with
                // false if ReleaseNative fails.
                try {
                    ReleaseNative();
                }
                finally {
                    base.Dispose(false);
                }
            }
        }
    }
}
