/*
 * The managed half of StgStream (its native half over ole32 is not in the source): one stream of a
 * compound file, through OpenMcdf. The stream name may name sub-storages before it, separated by
 * '/' or '\'. The file and those storages are opened, or made when the mode makes the stream, and
 * closed with the stream.
 */
using System.Collections.Generic;
using System.IO;

namespace Atom
{
    public partial class StgStream
    {
        public StgStream(string file, string stream, FileMode mode) : this(file, stream, mode, FileAccess.ReadWrite)
        {
        }

        public StgStream(string file, string stream, FileMode mode, FileAccess access)
        {
            mStorages = new List<StgStorage>();
            var names = stream.Split('/', '\\');
            var parentMode = StgStorage.Creates(mode, false) ? FileMode.OpenOrCreate : FileMode.Open;
            try
            {
                mStorages.Add(new StgStorage(file, parentMode, access));
                for (int i = 0; i < names.Length - 1; ++i)
                    mStorages.Add(new StgStorage(mStorages[i], names[i], parentMode, access));
                var stg = mStorages[names.Length - 1].Get();
                var name = names[names.Length - 1];
                if (mode == FileMode.Create && stg.ContainsEntry(name))
                    stg.Delete(name);
                mpStream = StgStorage.Creates(mode, stg.ContainsEntry(name)) ? stg.CreateStream(name) : stg.OpenStream(name);
            }
            catch
            {
                Close();
                throw;
            }
        }

        public override void Close()
        {
            if (mpStream != null)
                mpStream.Dispose();
            mpStream = null;
            for (int i = mStorages.Count - 1; i >= 0; --i)
                mStorages[i].Dispose();
            mStorages.Clear();
        }

        public override long Length { get { return mpStream.Length; } }
        public override long Position { get { return mpStream.Position; } set { mpStream.Position = value; } }
        public override void Flush() { mpStream.Flush(); }
        public override int Read(byte[] buffer, int offset, int count) { return mpStream.Read(buffer, offset, count); }
        public override long Seek(long offset, SeekOrigin origin) { return mpStream.Seek(offset, origin); }
        public override void SetLength(long value) { mpStream.SetLength(value); }
        public override void Write(byte[] buffer, int offset, int count) { mpStream.Write(buffer, offset, count); }
    }
}
