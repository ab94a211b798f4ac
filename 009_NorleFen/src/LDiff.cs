/*
 * Records how many die and tool mounts a layout needs and which tools were added or removed, and
 * can pass dynamic member access on to an attached LScheduleInfo. Derived values (IsEmpty,
 * ToolChangesPenalty, RemapCount) are computed each time they are read, from the counters and the
 * two lists. A dynamic get, set or name listing first goes to this object and then, if that fails,
 * to Target. With no Target, names not declared here cannot be resolved.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;

namespace NorleFen
{
  public class LDiff : DynamicObject
  {
    public string Name { get; set; }
    internal LScheduleInfo Target;
    public int LayoutID { get; set; }
    public int DieMounts { get; set; }
    public int ToolMounts { get; set; }
    internal Dictionary<int, ToolItem> Mounts;
    /// <summary>
    /// Empty when no tools are used or when no die or tool mount is counted, even if the other
    /// value is nonzero.
    /// </summary>
    public bool IsEmpty { get { return ToolsUsed == 0 || DieMounts + ToolMounts == 0; } }
    public int ToolsUsed { get; set; }
    /// <summary>
    /// Each removed tool counts once, on top of every mount.
    /// </summary>
    public int ToolChangesPenalty => DieMounts + ToolMounts + Removed.Count;
    
    /// <summary>
    /// Counts added items that have a removed item with the same ToolID and Angle; for example,
    /// adding tool 5 at 90 and removing tool 5 at 90 counts 1.
    /// </summary>
    public int RemapCount => Added.Where(x => Removed.FirstOrDefault(y => y.ToolID == x.ToolID && y.Angle == x.Angle) != null).Count();
    
    public List<ToolItem> Added = new List<ToolItem>();
    public List<ToolItem> Removed = new List<ToolItem>();

    public LDiff()
    {
      ToolsUsed = 0;
    }

    public override string ToString()
    {
      return string.Format("{0}/{1}", ToolMounts, ToolsUsed);
    }

    public override IEnumerable<string> GetDynamicMemberNames()
    {
      // Target's names are added only when it is set; Union drops duplicates.
      IEnumerable<string> names = base.GetDynamicMemberNames();
      if (Target != null)
        names = names.Union(Target.GetDynamicMemberNames());
      return names;
    }

    public override bool TryGetMember(GetMemberBinder binder, out object result)
    {
      // DynamicObject's default TryGetMember returns false, so names not declared on this class
      // are looked up on Target.
      if (!base.TryGetMember(binder, out result))
      {
        if (Target != null)
          return Target.TryGetMember(binder, out result);
        else
          return false;
      }
      return true; //was a property of this instance.
    }

    public override bool TrySetMember(SetMemberBinder binder, object value)
    {
      // Same order as TryGetMember: this object first, then Target.
      if (!base.TrySetMember(binder, value))
      {
        if (Target != null)
          return Target.TrySetMember(binder, value);
        else
          return false;
      }
      return true; //matched to a property of this instance.
    }
  }
}
