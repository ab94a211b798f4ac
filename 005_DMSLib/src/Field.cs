using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

namespace DMSLib {
public class Field : IEquatable<Field>
{
	public const string PROFILE = "Field";

	private static int  sidTableEvent = 0;

	public static int SIDTableEvent
	{
		get
		{
			if (sidTableEvent == 0)
				sidTableEvent = DMS.EventID("Table.Field");
			return sidTableEvent;
		}
	}

	public static event DMSEventHandler TableChanged
	{
		add    { DMS.Signup(SIDTableEvent, null, value); }
		remove { DMS.Unsignup(SIDTableEvent, null, value); }
	}

	static Field()
	{
		TableChanged += delegate(int idEvent, string data)
		{
			Field.IsCacheDirty = true; // coherent cache
		};
	}

	
	// Liga / Desliga cache
	public static bool IsCacheDirty = false;
	// Última vez em que cache foi actualizada
	public static int  TSCacheUpdated = 0;


	/// <summary>
	/// Deletes all fields in the database and empties the cache.
	/// </summary>
	public static void DeleteAll()
	{
		DMS.Exec("DELETE FROM Fields");

		// empty cache
		lock (all)
		{
			all.Clear();
			byid.Clear();
			byname.Clear();
		}

		DMS.FireEvent(SIDTableEvent, "2");
	}

	/// <summary>
	/// Deletes a field given its ID and removes it from the cache, if present.
	/// </summary>
	/// <param name="id"></param>
	public static void DeleteByID(short id)
	{
		Field f = DMS.Fields[id];
		if (f != null)
		lock (all)
		{
			all. Remove(f);
			byid.Remove(f.ID);
			byname.Remove(f.FullName);
		}

		DMS.Exec("DELETE FROM Fields WHERE ID={0}", id);
		DMS.FireEvent(SIDTableEvent, "3,{0}", id);
	}

	protected short  _ID;
	protected string _FullName;
	protected string _Name;
	protected string _NiceName;
	protected string _DataType;
	protected string _Semantics;

	// internals
	protected bool _loaded = false;

	protected Field() { }

	public virtual void LoadFrom(DataRow dr)
	{
		_ID       =  (short)dr[0];
		_FullName =  (string)dr[1];
		_Name     =  (string)dr[2];
		_NiceName =  (string)dr[3];
		_DataType =  (string)dr[4];
		_Semantics = (string)dr[5];
	}

	public virtual void LoadFrom(List<object> dr)
	{
		_ID        = (short)dr[0];
		_FullName  = (string)dr[1];
		_Name      = (string)dr[2];
		_NiceName  = (string)dr[3];
		_DataType  = (string)dr[4];
		_Semantics = (string)dr[5];
	}

	/******** LAZY CONSTRUCTOR **************/

	private Field(short id)
	{
		_ID = id;
	}


	public virtual bool Load()
	{
		if (_loaded) return true;

		List<object> dr = DMS.QueryRowLite("SELECT Fields.ID,FullName,Name,NiceName,DataType,Semantics FROM Fields WHERE Fields.ID={0}", _ID);
		if (dr == null) return false;

		LoadFrom(dr);
		_loaded = true;
		return true;
	}

	/******** NEW OBJECT CONSTRUCTOR **************/

	/// <summary>
	///  Creates a new field and also inserts it in the database.
	/// </summary>
	public Field(string fullname, string name, string nicename, 
			string datatype, string semantics)
	{
		_FullName = fullname;
		_Name     = name;
		_NiceName = nicename;
		_DataType = datatype;
		_Semantics = semantics;

		_ID = (short)DMS.ExecInsert("INSERT INTO Fields (FullName,Name,NiceName,DataType,Semantics) VALUES ('{0}','{1}','{2}','{3}','{4}')", 
			_FullName.SqlEscape(),_Name.SqlEscape(),_NiceName.SqlEscape(),_DataType.SqlEscape(),_Semantics.SqlEscape());

		// update cache, if populated
		DMS.FireEvent(SIDTableEvent, "1,{0}", _ID);

		lock (all)
		{
			if (all.Count > 0)     all.Add(this);
			if (byid.Count > 0)    byid.Add(_ID, this);
			if (byname.Count > 0)  byname.Add(_FullName, this);
		}
	}


	public short  ID
	{
		get { return _ID; }
	}

	public string FullName
	{
		get { Load(); return _FullName; }
	}

	public string Name
	{
		get { Load(); return _Name; }
	}

	public string NiceName
	{
		get { Load(); return _NiceName; }
	}

	public string DataType
	{
		get { Load(); return _DataType; }
	}

	public string Semantics
	{
		get { Load(); return _Semantics; }
	}

	public static Field ByID(short id)
	{
		Field f = null;
		if (id > 0 && All.Count > 0)
			lock (all) byid.TryGetValue(id, out f);
		return f;
	}

	public static Field ByName(string name)
	{
		Field f = null;
		if (!String.IsNullOrEmpty(name) && All.Count > 0)
			lock (all) byname.TryGetValue(name, out f);
		return f;
	}

	/// <summary>
	/// Returns a cached list of all Fields
	/// </summary>
	public static List<Field> All
	{
		get
		{
			lock (all) // whatever thread runs first populates cache
			{
				// reset cache
				if (IsCacheDirty)
				{
					all.Clear();
					IsCacheDirty = false;
				}

				if (all.Count == 0)
				{
					byid.Clear();
					byname.Clear();

					using (DataTable dt = DMS.Query("SELECT Fields.ID,FullName,Name,NiceName,DataType,Semantics FROM Fields"))
					foreach (DataRow dr in dt.Rows)
					{
						Field f = new Field();
						f.LoadFrom(dr);
						f._loaded = true;
						all.Add(f);
						byid.Add(f._ID, f);
						byname.Add(f._FullName, f);
					}

					TSCacheUpdated = DMS.TSNow;
				}
			}

			return all;
		}
	}

	/// <summary>
	/// Cached list of all Fields
	/// </summary>
	private static List<Field> all    = new List<Field>();

	/// <summary>
	/// Returns a cached dictionary <i>ID</i> :-&gt; <i>field object</i>
	/// </summary>
	private static Dictionary<int, Field> byid   = new Dictionary<int,Field>();

	/// <summary>
	/// Returns a cached dictionary <i>name</i> :-&gt; <i>field object</i>
	/// </summary>
	private static Dictionary<string, Field> byname = new Dictionary<string,Field>(StringComparer.OrdinalIgnoreCase);

	/// <summary>
	///   Returns a field given its SQL name (that is, "_" + Name.toLower() if the field is custom or Name otherwise)
	/// </summary>
	public static Field BySQLName(string name)
	{
		return All.FirstOrDefault(a => a.SQLName == name);
	}

	public string SQLName
	{
		get
		{
			if (IsCustom)    return "_" + Name.ToLower();
			else             return Name;
		}
	}

	bool? miCustom  = null;

	public bool IsCustom
	{
		get
		{
			if (!miCustom.HasValue)  miCustom = FullName.Contains("Custom_");

			return miCustom.GetValueOrDefault();
		}
	}

	/// <summary>
	///   Gets a field either by its full name or by its name (which isn't necessarily unique)
	///   or by the part of the name after its last '.'.
	/// </summary>
	public static Field Get(string name)
	{
		Field f;
		f = DMS.Fields[name];
		if (f != null)
			return f;

		f = All.Where(a => a.Name == name).FirstOrDefault();
		if (f != null)
			return f;

		int n = name.LastIndexOf('.');
		if (n != -1)
			return Get(name.Substring(n + 1));

		return null;
	}
	public override string ToString()
	{
		return FullName;
	}

	#region IEquatable<Field> Members

	public override int GetHashCode()
	{
		return ID.GetHashCode();
	}

	public bool Equals(Field other)
	{
		return other != null && this.ID == other.ID;
	}

	public override bool Equals(object obj)
	{
		return Equals(obj as Field);
	}
	#endregion


	public Profile Owner
	{
		get { return miOwner; }
		internal set { miOwner = value; }
	}
	Profile miOwner;
}

public class FieldSet
{
	public Field this[short id]
	{
		get { return Field.ByID(id); }
	}

	public Field this[string name]
	{
		get { return Field.ByName(name); }
	}
}

}
