/*
 * Wraps an OpenMcdf Storage, opened either under a parent StgStorage or from a named file. Every
 * constructor delegates to an Init overload. Both disposal paths end in ReleaseNative, because
 * Cleanup only forwards to it.
 */
using System;
using System.IO;
using OpenMcdf;

namespace Atom
{
    // Storage stuff
    public partial class StgStorage : IDisposable
    {
        private Storage mpStg;

        public StgStorage(StgStorage parent, string name, FileMode mode, FileAccess access)
        {
            Init(parent, name, mode, access);
        }

        /// <summary>
        /// Without an explicit access, the storage is opened ReadWrite. For example, FileMode.Open
        /// becomes Init(parent, name, Open, ReadWrite).
        /// </summary>
        public StgStorage(StgStorage parent, string name, FileMode mode)
        {
            Init(parent, name, mode, FileAccess.ReadWrite);
        }

        public StgStorage(string filename, FileMode mode, FileAccess access)
        {
            Init( filename, mode, access);
        }

        public StgStorage(string filename, FileMode mode)
        {
            Init( filename, mode, FileAccess.ReadWrite);
        }

        /// <summary>
        /// Hands out the wrapped Storage itself, so callers share the object this wrapper releases.
        /// </summary>
        public Storage Get()
        {
            return mpStg;
        }

        private void Cleanup()
        {
            ReleaseNative();
        }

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
            // Suppressing finalization after an explicit Dispose stops the finalizer from
            // releasing a second time.
            GC.SuppressFinalize(this);
        }

        ~StgStorage()
        {
            Dispose(false);
        }
    }
}
