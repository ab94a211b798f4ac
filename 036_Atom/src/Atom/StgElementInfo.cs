namespace Atom
{
    /// <summary>
    /// The type of element stored at a particular location. Each element stored
    /// in a structured storage is either a Storage of a stream
    /// </summary>
    public enum StgElementType
    {
        Storage = 0,
        Stream  = 1
    }

    /// <summary>
    /// Stores the information about a particular elements stored within a
    /// structured storage
    /// </summary>
    public class StgElementInfo
    {
        private long mCreationTime;
        private long mModificationTime;
        private long mcbSize;
        private string mName;
        private StgElementType mType;

        public StgElementInfo()
        {
            mCreationTime = 0L;
            mModificationTime = 0L;
            mcbSize = 0L;
        }

        // Returns the type of element that this StgElementInfo is talking about
        public StgElementType Type
        {
            get { return mType; }
        }

        // Returns the name of the element
        public string Name
        {
            get { return mName; }
        }

        // Returns the last modification time
        public long ModificationTime
        {
            get { return mModificationTime; }
        }

        // Returns the creation time of the element
        public long CreationTime
        {
            get { return mCreationTime; }
        }

        // Returns the size of the stream or storage
        public long Size
        {
            get { return mcbSize; }
        }

        // Returns a readable representation of this object.
        public override string ToString()
        {
            return Name;
        }
    }
}
