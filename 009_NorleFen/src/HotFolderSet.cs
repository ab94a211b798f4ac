using DMSLib;

namespace NorleFen
{
    public class HotFolderSet
    {
        // Get a specific object by its ID
        public HotFolder this[int id] { get { return HotFolder.ByID(id); } }
    }
}
