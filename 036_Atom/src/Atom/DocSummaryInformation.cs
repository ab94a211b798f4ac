using System;
using OpenMcdf;

namespace Atom
{
    /// <summary>
    /// A class that mirrors the DirectX StructuredStorage calls. Encapsulates
    /// OLE Structured storage objects into a Managed object.
    /// </summary>
    public partial class DocSummaryInformation : IDisposable
    {
        // The native doc summary information object
        private RootStorage mpPropSetStg;
        private CfbStream mpPropStg;

        private void Cleanup()
        {
            ReleaseNative();
        }

        public unsafe bool OK
        {
            get
            {
                return mpPropStg != null;
            }
        }

        // Called from Dispose
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Get rid of the managed resources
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

        ~DocSummaryInformation()
        {
            Dispose(false);
        }
    }
}
