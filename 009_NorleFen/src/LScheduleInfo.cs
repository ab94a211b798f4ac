/*
 * Holds scheduling data for a layout (due date, priority, material, tools) and exposes it through
 * dynamic member access. GetForLayouts runs the layout schedule query for the given layout IDs and
 * builds one object per returned row. If extra columns were requested, that row is kept as the
 * object's property bag. A dynamic lookup checks the class's own properties by reflection and then
 * the bag. SimpleGetMemberBinder builds a case-sensitive binder from a plain name and throws
 * InvalidExpressionException if the lookup falls back.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Dynamic;
using System.Linq;
using System.Reflection;
using Atom;
using DMSLib;

namespace NorleFen
{
  class LScheduleInfo : DynamicObject
  {
    PropertyBag Bag;

    public int LayoutID { get; set; }
    public Material Material { get; set; }
    public int DueDate { get; set; }
    public int Priority { get; set; }
    public ToolList Tools { get; set; }

    public override IEnumerable<string> GetDynamicMemberNames()
    {
      IEnumerable<string> names = base.GetDynamicMemberNames();
      if (Bag != null)
        names = names.Union(Bag.GetType().GetProperties().Select(x => x.Name));
      return names;
    }

    public override bool TryGetMember(GetMemberBinder binder, out object result)
    {
      if (!base.TryGetMember(binder, out result))
      {
        PropertyInfo pi = this.GetType().GetProperty(binder.Name);
        if (pi != null)
        {
          result = pi.GetValue(this, null);
          return true;
        }

        // Once a bag is present, the lookup reports success for any name and returns whatever
        // Bag.Get gives back.
        if (Bag != null)
        {
          result = Bag.Get(binder.Name);
          return true;
        }

        return false;
      }
      return true; //was a property of this instance.
    }

    public override bool TrySetMember(SetMemberBinder binder, object value)
    {
      if (!base.TrySetMember(binder, value))
      {
        PropertyInfo pi = this.GetType().GetProperty(binder.Name);
        if (pi != null)
        {
          pi.SetValue(this, value, null);
          return true;
        }

        // With a bag present, any unmatched name is written into the bag and reported as a
        // success.
        if (Bag != null)
        {
          Bag.Set(binder.Name, value);
          return true;
        }

        return false;
      }
      return true; //matched to a property of this instance.
    }

    /// <summary>
    /// Retrieves the scheduling data of the specified layouts that are in the production queue.
    /// When extra fields are requested, the returned row is kept as the property bag of each item.
    /// </summary>
    /// <param name="idlyts"></param>
    /// <param name="extrafields"></param>
    /// <returns></returns>
    public static List<LScheduleInfo> GetForLayouts(IEnumerable<int> idlyts, IEnumerable<string> extrafields)
    {
      List<LScheduleInfo> nl = new List<LScheduleInfo>();

      // The leading comma lets the extra column list append to the query's own columns; with no
      // extra fields it is empty.
      string extraFields = extrafields.Count() > 0 ? "," + extrafields.ToCSV() : "";
      var list = DataUtil.GetPropertyBags(DMS.Query(Queries.Get("LayoutScheduleParams"), idlyts.ToCSV(), extraFields, S.InProductionQueue));
      // A null result gives an empty list, not null.
      if (list == null)
        return nl;

      foreach (dynamic x in list)
        nl.Add(new LScheduleInfo()
        {
          LayoutID = x.LayoutID,
          DueDate = x.DueDate,
          Material = MEnt.Materials[x.MaterialID],
          Priority = x.Priority,
          Bag = extraFields.Length > 0 ? x : null,
        });
      return nl;
    }
  }

  class SimpleGetMemberBinder : GetMemberBinder
  {
    public SimpleGetMemberBinder(string name)
      : base(name, false)
    {
    }

    public override DynamicMetaObject FallbackGetMember(DynamicMetaObject target, DynamicMetaObject errorSuggestion)
    {
      // Reached only when the dynamic runtime cannot resolve the name itself.
      throw new InvalidExpressionException("Invalid property.");
    }
  }
}
