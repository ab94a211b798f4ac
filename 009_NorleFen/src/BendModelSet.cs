using DMSLib;

namespace NorleFen
{
    public class BendModelSet
    {
        // Get a specific object by its ID
		// NB: No by-name for now since it doesn't seem very valuable
        public BendModel this[int id] { get { return BendModel.ByID(id); } }
    }
}
