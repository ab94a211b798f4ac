using DMSLib;

namespace NorleFen
{
    public class MCAMPartSet
    {
        // Get a specific object by its ID
        // NOTE: We have no function for retrieving by name at this time
        public NorleFen.MCAMPart this[int id] { get { return DMS.Cache.GetDocument<MCAMPart>(id); } }
    }
}
