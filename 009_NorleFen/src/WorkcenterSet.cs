using DMSLib;

namespace NorleFen
{
    public class WorkcenterSet
    {
        // Get a specific object by its ID
        public NorleFen.Workcenter this[short id] { get { return NorleFen.Workcenter.ByID(id); } }
    }
}
