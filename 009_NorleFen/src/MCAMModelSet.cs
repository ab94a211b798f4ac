using DMSLib;

namespace NorleFen
{
    public class MCAMModelSet
    {
        // Get a specific object by its ID
		// NB: No by-name for now since it doesn't seem very valuable
        public MCAMModel this[int id] { get { return MCAMModel.ByID(id); } }
    }
}
