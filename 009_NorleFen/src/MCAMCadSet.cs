using DMSLib;

namespace NorleFen
{
    public class MCAMCadSet
    {
        // Get a specific object by its ID
        // NOTE: We have no function for retrieving by name at this time
        public NorleFen.MCAMCad this[int id] { get { return DMS.Cache.GetDocument<MCAMCad>(id); } }
    }
}
