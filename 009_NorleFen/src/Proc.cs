using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using DMSLib;
using Atom;

namespace NorleFen
{
	public class Proc : IEquatable<Proc>
	{
		public const string PROFILE = "Proc";

		/// <summary>
		/// event signal raised when table is cleared or a new row is inserted
		/// </summary>

		public static event DMSEventHandler TableChanged
		{
			add
			{
				DMS.Signup(SIDTableEvent, null, value);
			}
			remove
			{
				DMS.Unsignup(SIDTableEvent, null, value);
			}
		}

		static int sidTableEvent = 0;
		/// <summary>
		/// Map to event ID for table. Table.Proc
		/// </summary>

		public static int SIDTableEvent
		{
			get
			{
				if (0 == sidTableEvent)
				{
					sidTableEvent = DMS.EventID("Table.Proc");
				}
				return sidTableEvent;
			}
		}

		/// <summary>
		/// Flush the cache
		/// </summary>

		public static bool IsCacheDirty = false;

		/// <summary>
		/// TimeStamp when cache was last refreshed
		/// </summary>

		public static int TSCacheUpdated = 0;

		/// <summary>
		/// DELETE all rows from database and clear the cache
		/// </summary>

		public static void DeleteAll()
		{
			DMS.Exec("DELETE FROM Procs");
			all.Clear();
			byid.Clear();
			byname.Clear();
			DMS.FireEvent(SIDTableEvent, "2");
		}

		public bool Equals(Proc other)
		{
			return other != null && ID == other.ID;
		}

		public override bool Equals(object obj)
		{
			return Equals(obj as Proc);
		}

		public override int GetHashCode()
		{
			return ID.GetHashCode();
		}

		public override string ToString()
		{
			return NiceName;
		}

		static string SqlText(string text)
		{
			return text == null ? null : text.Replace("'", "''");
		}

		/* protected data members; accessible by subclasses */
		protected Int16 _ID;		// PK
		protected String _Name;
		protected String _NiceName;
		protected String _Description;
		protected String _CostingFunc;
		protected bool _loaded;

		protected Proc()
		{
		}
		public virtual void LoadFrom(DataRow dr)
		{
			_ID = (Int16)dr[0];
			_Name = (String)dr[1];
			_NiceName = (String)dr[2];
			_Description = (String)dr[3];
			_CostingFunc = (String)dr[4];
		}
		public virtual void LoadFrom(List<object> dr)
		{
			_ID = (Int16)dr[0];
			_Name = (String)dr[1];
			_NiceName = (String)dr[2];
			_Description = (String)dr[3];
			_CostingFunc = (String)dr[4];
		}

		/// <summary>
		/// Internal constructor
		/// </summary>
		private Proc(Int16 id)
		{
			_ID = id;
		}

		/// <summary>
		/// Call this before accessing data members to ensure that all columns have been loaded
		/// without forcing full load of all rows in the table.
		/// Supplements the columns that were loaded by a call to ByID(), ByName(), or All();
		/// </summary>
		/// <returns>true if object was loaded from database or false if it is invalid (i.e. the id is not in the database).</returns>
		public virtual bool Load()
		{
			// already loaded!
			if (_loaded) return true;
			List<object> dr = DMS.QueryRowLite("SELECT Procs.ID,Name,NiceName,Description,CostingFunc FROM Procs WHERE Procs.ID={0}",
		_ID);
			if (dr == null) return false;
			LoadFrom(dr);
			_loaded = true;
			return true;
		}

		/// <remarks>
		/// Construct a proc object by argument values, INSERT a row in the database using the arguments, and retrieve the auto-assigned primary key.
		/// </remarks>
		public Proc(String name,
			String nicename,
			String description,
			String costingfunc
		)
		{
			_Name = name;
			_NiceName = nicename;
			_Description = description;
			_CostingFunc = costingfunc;

			_ID = (Int16)DMS
				.ExecInsert("INSERT INTO Procs (Name,NiceName,Description,CostingFunc) VALUES ('{0}','{1}','{2}','{3}')",
			SqlText(_Name),
			SqlText(_NiceName),
			SqlText(_Description),
			SqlText(_CostingFunc)
				);

			DMS.FireEvent(SIDTableEvent, "1,{0}", _ID);
			lock (all)
			{
				if (all.Count > 0) all.Add(this);
				if (byid.Count > 0) byid.Add(_ID, this);
				if (byname.Count > 0) byname.Add(_Name, this);
			}
		}

		/// <summary>
		/// PK:ID
		/// </summary>

		public Int16 ID
		{
			get
			{
				return _ID;
			}
		}

		public String Name
		{
			get
			{
				Load();
				return _Name;
			}
		}

		public String NiceName
		{
			get
			{
				Load();
				return _NiceName;
			}
			set
			{
				DMS.Exec("UPDATE Procs SET NiceName='{0}' WHERE ID={1}", SqlText(value), _ID);
				_NiceName = value;
				DMS.FireEvent(SIDTableEvent, "4,NiceName,{0}", _ID);
			}
		}

		public String Description
		{
			get
			{
				Load();
				return _Description;
			}
			set
			{
				DMS.Exec("UPDATE Procs SET Description='{0}' WHERE ID={1}", SqlText(value), _ID);
				_Description = value;
				DMS.FireEvent(SIDTableEvent, "4,Description,{0}", _ID);
			}
		}

		public String CostingFunc
		{
			get
			{
				Load();
				return _CostingFunc;
			}
			set
			{
				DMS.Exec("UPDATE Procs SET CostingFunc='{0}' WHERE ID={1}", SqlText(value), _ID);
				_CostingFunc = value;
				DMS.FireEvent(SIDTableEvent, "4,CostingFunc,{0}", _ID);
			}
		}
		public static Proc ByID(Int16 id)
		{
			Proc dr = null;
			if (id > 0 && All.Count > 0) lock (all) byid.TryGetValue(id, out dr);
			return dr;
		}

		public static Proc ByName(String name)
		{
			Proc dr = null;
			if (!string.IsNullOrEmpty(name) && All.Count > 0) lock (all) byname.TryGetValue(name, out dr);
			return dr;
		}
		/// <summary>
		/// Retrieve all rows in the database table.
		/// </summary>

		static List<Proc> all = new List<Proc>();
		static Dictionary<int, Proc> byid = new Dictionary<int, Proc>();
		static Dictionary<string, Proc> byname = new Dictionary<string, Proc>(StringComparer.OrdinalIgnoreCase);

		public static List<Proc> All
		{
			get
			{
				lock (all)
				{
					if (IsCacheDirty)
					{
						all.Clear();
						IsCacheDirty = false;
					}

					if (all.Count == 0)
					{
						byid.Clear();
						byname.Clear();
						using (DataTable dt = DMS
							.Query("SELECT Procs.ID,Name,NiceName,Description,CostingFunc FROM Procs"
						))
						{
							foreach (DataRow dr in dt.Rows)
							{
								Proc x = new Proc();
								x.LoadFrom(dr);
								x._loaded = true;
								all.Add(x);
								byid.Add(x._ID, x);
								byname.Add(x._Name, x);
							}
						}
						TSCacheUpdated = DMS.TSNow;
					}
				}
				return all;
			}
		}

		static Proc()
		{
			TableChanged += (evn, _) => IsCacheDirty = true;
		}

	}

}
