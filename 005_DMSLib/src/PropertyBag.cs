namespace DMSLib {
using System;
using System.Collections.Generic;
using System.Data;
using System.Dynamic;

/// <summary>
/// One row of a query result by column name (any case), also as dynamic members. A database null
/// is null; Get&lt;T&gt; converts like DMS.Cast.
/// </summary>
public class PropertyBag : DynamicObject
{
	private readonly Dictionary<string, object> mValues = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

	public object Get(string name)
	{
		object value;
		return mValues.TryGetValue(name, out value) ? value : null;
	}

	public T Get<T>(string name)
	{
		return DMS.Cast<T>(Get(name));
	}

	public void Set(string name, object value)
	{
		mValues[name] = value;
	}

	public override IEnumerable<string> GetDynamicMemberNames()
	{
		return mValues.Keys;
	}

	public override bool TryGetMember(GetMemberBinder binder, out object result)
	{
		return mValues.TryGetValue(binder.Name, out result);
	}

	public override bool TrySetMember(SetMemberBinder binder, object value)
	{
		Set(binder.Name, value);
		return true;
	}
}

public static class DataUtil
{
	public static List<PropertyBag> GetPropertyBags(DataTable dt)
	{
		var bags = new List<PropertyBag>();
		foreach (DataRow row in dt.Rows)
		{
			var bag = new PropertyBag();
			foreach (DataColumn col in dt.Columns)
				bag.Set(col.ColumnName, row.IsNull(col) ? null : row[col]);
			bags.Add(bag);
		}
		return bags;
	}
}

/// <summary>
/// Extensions for the users of DMSLib. Being in this namespace, Cast is seen first by this
/// library's own code, which therefore calls LINQ's Cast as OfType.
/// </summary>
public static class DMSExtensions
{
	public static T Cast<T>(this object obj)
	{
		return DMS.Cast<T>(obj);
	}

	// The column's value as text; null when the row has no such column or it is null.
	public static string GetValueOrDefault(this DataRow row, string column)
	{
		return row.Table.Columns.Contains(column) ? DMS.Cast<string>(row[column]) : null;
	}

	public static bool TryGet<T>(this Dictionary<string, object> dict, string key, out T value)
	{
		return Atom.Extensions.TryGet(dict, key, out value);
	}
}

}
