/*
 * The managed half of StgStorage (its native half over ole32 is not in the source): a compound file
 * or one of its sub-storages, through OpenMcdf. Open, Truncate and Append open an existing entry;
 * Create and CreateNew make a new one; OpenOrCreate opens it when it is there.
 */
using System.IO;
using OpenMcdf;

namespace Atom
{
    public partial class StgStorage
    {
        internal static bool Creates(FileMode mode, bool exists)
        {
            return mode == FileMode.Create || mode == FileMode.CreateNew || (mode == FileMode.OpenOrCreate && !exists);
        }

        private void Init(StgStorage parent, string name, FileMode mode, FileAccess access)
        {
            var stg = parent.Get();
            mpStg = Creates(mode, stg.ContainsEntry(name)) ? stg.CreateStorage(name) : stg.OpenStorage(name);
        }

        private void Init(string filename, FileMode mode, FileAccess access)
        {
            mpStg = Creates(mode, File.Exists(filename)) ? RootStorage.Create(filename) : RootStorage.Open(filename, mode, access);
        }

        // Only the compound file itself holds the file open.
        private void ReleaseNative()
        {
            var root = mpStg as RootStorage;
            mpStg = null;
            if (root != null)
                root.Dispose();
        }
    }
}
