namespace DMSLib {
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;

/// <summary>
/// A record of the Profiles table: a kind of object whose fields live in the table SQLName, joined
/// on ID to the tables of its parent profiles (up to "Document" for documents). A profile's fields
/// come from ProfileFields; AllFields holds its own and its parents', each owned by the profile that
/// declares it, and is rebuilt when the field tables change (TSFieldsUpdated tells when).
/// </summary>
public class Profile : IEquatable<Profile>
{
	public const string PROFILE = "Profile";

	protected short  _ID;
	protected string _Name;
	protected string _Description;
	protected string _SQLName;
	protected short  _ParentID;
	protected bool   _IsDirtyable;

	private FieldList mAllFields;
	private int mnFieldsStamp;

	protected Profile() { }

	public virtual void LoadFrom(DataRow dr)
	{
		_ID          = (short) dr[0];
		_Name        = (string)dr[1];
		_Description = (string)dr[2];
		_SQLName     = (string)dr[3];
		_ParentID    = (short) dr[4];
		_IsDirtyable = (bool)  dr[5];
	}

	public short  ID { get { return _ID; } }
	public string Name { get { return _Name; } }
	public string Description { get { return _Description; } }
	public string SQLName { get { return _SQLName; } }
	public short  ParentID { get { return _ParentID; } }
	public bool   IsDirtyable { get { return _IsDirtyable; } }

	/// <summary>
	/// This profile, then its parent, and so on up to the root.
	/// </summary>
	public List<Profile> Hierarchy
	{
		get
		{
			var list = new List<Profile>();
			for (Profile p = this; p != null; p = ByID(p.ParentID))
				list.Add(p);
			return list;
		}
	}

	/// <summary>
	/// The IDs of the parent profiles, root first, each followed by a comma.
	/// </summary>
	public string Lineage
	{
		get { return string.Concat(Hierarchy.Skip(1).Reverse().Select(p => p.ID + ",")); }
	}

	public int TSFieldsUpdated
	{
		get
		{
			// Reading the lists reloads a changed table, which moves its time stamp.
			var fieldsOfProfiles = ProfileField.All;
			var fields = Field.All;
			return Math.Max(ProfileField.TSCacheUpdated, Field.TSCacheUpdated);
		}
	}

	public FieldList AllFields
	{
		get
		{
			int stamp = TSFieldsUpdated;
			if (mAllFields == null || stamp != mnFieldsStamp)
			{
				var fields = new FieldList();
				foreach (Profile p in Hierarchy)
					foreach (ProfileField pf in ProfileField.All.Where(x => x.ProfileID == p.ID).ToList())
					{
						Field f = Field.ByID(pf.FieldID);
						if (f == null) continue;
						f.Owner = p;
						fields.Add(f);
					}
				mAllFields = fields;
				mnFieldsStamp = stamp;
			}
			return mAllFields;
		}
	}

	/// <summary>
	/// The values of the fields for the object id, in the order of the fields; all null when the
	/// object has no row.
	/// </summary>
	public List<object> ReadData(int id, IList<Field> fields)
	{
		var tables = Hierarchy.Select(p => p.SQLName).ToList();
		string sql = string.Format("SELECT {0} FROM {1}", string.Join(",", fields.Select(f => f.Owner.SQLName + "." + f.SQLName)), tables[0]);
		foreach (string t in tables.Skip(1))
			sql += string.Format(" JOIN {0} ON {1}.ID={0}.ID", t, tables[0]);
		return DMS.QueryRowLite(sql + " WHERE {0}.ID={1}", tables[0], id) ?? fields.Select(f => (object)null).ToList();
	}

	/// <summary>
	/// Writes the values to the fields of the object id, table by table, adding the row of a table
	/// that has none yet.
	/// </summary>
	public void WriteData(int id, IEnumerable<Field> fields, IEnumerable<object> values)
	{
		foreach (var owned in fields.Zip(values, (f, v) => new { f, v }).GroupBy(x => x.f.Owner))
		{
			string table = owned.Key.SQLName;
			string sets = string.Join(",", owned.Select(x => x.f.SQLName + "=" + Literal(x.v)));
			if (DMS.Exec("UPDATE {0} SET {1} WHERE ID={2}", table, sets, id) == 0)
				DMS.Exec("INSERT INTO {0} (ID,{1}) VALUES ({2},{3})", table,
					string.Join(",", owned.Select(x => x.f.SQLName)), id, string.Join(",", owned.Select(x => Literal(x.v))));
		}
	}

	// The document server takes SQL text only, so a value goes as a quoted, escaped literal.
	private static string Literal(object value)
	{
		if (value == null) return "NULL";
		return "'" + Convert.ToString(value, CultureInfo.InvariantCulture).SqlEscape() + "'";
	}

	static List<Profile>               all = new List<Profile>();
	static Dictionary<int, Profile>    byid = new Dictionary<int, Profile>();
	static Dictionary<string, Profile> byname = new Dictionary<string, Profile>(StringComparer.OrdinalIgnoreCase);

	/// <summary>
	/// Returns a cached list of all Profiles
	/// </summary>
	public static List<Profile> All
	{
		get
		{
			lock (all) // whatever thread runs first populates cache
			if (all.Count == 0)
			{
				byid.Clear();
				byname.Clear();

				using (DataTable dt = DMS.Query("SELECT Profiles.ID,Name,Description,SQLName,ParentID,IsDirtyable FROM Profiles"))
				foreach (DataRow dr in dt.Rows)
				{
					Profile p = new Profile();
					p.LoadFrom(dr);
					all.Add(p);
					byid.Add(p._ID, p);
					byname.Add(p._Name, p);
				}
			}
			return all;
		}
	}

	public static Profile ByID(short id)
	{
		Profile p = null;
		if (id > 0 && All.Count > 0)
			lock (all) byid.TryGetValue(id, out p);
		return p;
	}

	public static Profile ByName(string name)
	{
		Profile p = null;
		if (!String.IsNullOrEmpty(name) && All.Count > 0)
			lock (all) byname.TryGetValue(name, out p);
		return p;
	}

	public bool Equals(Profile other)
	{
		return other != null && this.ID == other.ID;
	}

	public override bool Equals(object obj)
	{
		return Equals(obj as Profile);
	}

	public override int GetHashCode()
	{
		return ID.GetHashCode();
	}

	public override string ToString()
	{
		return Name;
	}
}

/// <summary>
/// The fields of a profile; a field is found by its full name or its name.
/// </summary>
public class FieldList : List<Field>
{
	public Field this[string name]
	{
		get { return Find(f => string.Equals(f.FullName, name, StringComparison.OrdinalIgnoreCase) || string.Equals(f.Name, name, StringComparison.OrdinalIgnoreCase)); }
	}
}

public class ProfileSet
{
	public Profile this[short id]
	{
		get { return Profile.ByID(id); }
	}

	public Profile this[string name]
	{
		get { return Profile.ByName(name); }
	}
}

}
