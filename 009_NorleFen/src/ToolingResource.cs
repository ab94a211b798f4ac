using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Text.RegularExpressions;
using DMSLib;
using Atom;

namespace NorleFen
{
	public class ToolingResource
	{
		public const string PROFILE = "ToolingResource";

		static Regex NumberPattern = new Regex(@"([0-9][0-9]*)?(\.[0-9][0-9]*)?", RegexOptions.Compiled);

		static string[] sToolShapes = {
			"SP", "CI", "SQ",
			"OB", "RE", "RRE", "SD", "DD", "TRZ", "CRD",
			"TR", "RTR", "CRE", "AS", "DJ", "HS", "FW", "FR", "QFR",
			"CPU", "CPD", "BRU", "BRD", "TPU", "TPD", "LAN", "LOU", "SRD",
			"ROS", "HSU", "HSD", "EMU", "EMD",
			"SLT", "PRL", "TRI"
		};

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
		/// Map to event ID for table. Table.ToolingResource
		/// </summary>

		public static int SIDTableEvent
		{
			get
			{
				if (0 == sidTableEvent)
				{
					sidTableEvent = DMS.EventID("Table.ToolingResource");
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
			DMS.Exec("DELETE FROM ToolingResources");
			all.Clear();
			byid.Clear();
			byname.Clear();
			DMS.FireEvent(SIDTableEvent, "2");
		}

		public static ToolingResource Ensure(string uid, string name, string shape)
		{
			ToolingResource tool = MEnt.ToolingResources[uid];
			if (tool == null) tool = new ToolingResource(uid, name.Length > 48 ? name.Substring(0, 48) : name, shape);
			return tool;
		}
		public string DisplayName
		{
			get
			{
				if (UnitSystem.Current == UnitSystem.Unit.Metric) return ResourceName;
				else return this.EnglishName();
			}
		}
		string EnglishName()
		{
			if (mstrEnglishName.Length == 0)
			{
				string piece = mstrEnglishName = ResourceName;
				if (this.ShapeID > 0) mstrEnglishName = NumberPattern.Replace(piece, ReplaceLength);
			}
			return mstrEnglishName;
		}
		int mnShapeID = 9999;
		public int ShapeID
		{
			get
			{
				if (mnShapeID == 9999) mnShapeID = sToolShapes.IndexOf(this.ShortName);
				return mnShapeID;
			}
		}
		string mstrEnglishName = "";
		static string ReplaceLength(Match match)
		{
			double value = 0;
			if (!double.TryParse(match.Value, out value)) return match.Value;
			value = UnitSystem.ToThicknessUnit2(value);
			return value.ToString();
		}

		static string SqlText(string text)
		{
			return text == null ? null : text.Replace("'", "''");
		}

		/* protected data members; accessible by subclasses */
		protected Int16 _ID;		// PK
		protected String _UID;
		protected String _ResourceName;
		protected String _ShortName;
		protected bool _loaded;

		protected ToolingResource()
		{
		}
		public virtual void LoadFrom(DataRow dr)
		{
			_ID = (Int16)dr[0];
			_UID = (String)dr[1];
			_ResourceName = (String)dr[2];
			_ShortName = (String)dr[3];
		}
		public virtual void LoadFrom(List<object> dr)
		{
			_ID = (Int16)dr[0];
			_UID = (String)dr[1];
			_ResourceName = (String)dr[2];
			_ShortName = (String)dr[3];
		}

		/// <summary>
		/// Internal constructor
		/// </summary>
		private ToolingResource(Int16 id)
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
			List<object> dr = DMS.QueryRowLite("SELECT ToolingResources.ID,UID,ResourceName,ShortName FROM ToolingResources WHERE ToolingResources.ID={0}",
		_ID);
			if (dr == null) return false;
			LoadFrom(dr);
			_loaded = true;
			return true;
		}

		/// <remarks>
		/// Construct a toolingresource object by argument values, INSERT a row in the database using the arguments, and retrieve the auto-assigned primary key.
		/// </remarks>
		public ToolingResource(String uid,
			String resourcename,
			String shortname
		)
		{
			_UID = uid;
			_ResourceName = resourcename;
			_ShortName = shortname;

			_ID = (Int16)DMS
				.ExecInsert("INSERT INTO ToolingResources (UID,ResourceName,ShortName) VALUES ('{0}','{1}','{2}')",
			SqlText(_UID),
			SqlText(_ResourceName),
			SqlText(_ShortName)
				);

			DMS.FireEvent(SIDTableEvent, "1,{0}", _ID);
			if (all.Count > 0) all.Add(this);
			if (byid.Count > 0) byid.Add(_ID, this);
			if (byname.Count > 0) byname.Add(_UID, this);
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

		public String UID
		{
			get
			{
				Load();
				return _UID;
			}
		}

		public String ResourceName
		{
			get
			{
				Load();
				return _ResourceName;
			}
		}

		public String ShortName
		{
			get
			{
				Load();
				return _ShortName;
			}
		}
		public static ToolingResource ByID(Int16 id)
		{
			ToolingResource dr = null;
			if (id > 0 && All.Count > 0) byid.TryGetValue(id, out dr);
			return dr;
		}

		public static ToolingResource ByName(String name)
		{
			ToolingResource dr = null;
			if (!string.IsNullOrEmpty(name) && All.Count > 0) byname.TryGetValue(name, out dr);
			return dr;
		}
		/// <summary>
		/// Retrieve all rows in the database table.
		/// </summary>

		static List<ToolingResource> all = new List<ToolingResource>();
		static Dictionary<int, ToolingResource> byid = new Dictionary<int, ToolingResource>();
		static Dictionary<string, ToolingResource> byname = new Dictionary<string, ToolingResource>(StringComparer.OrdinalIgnoreCase);

		public static List<ToolingResource> All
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
							.Query("SELECT ToolingResources.ID,UID,ResourceName,ShortName FROM ToolingResources"
						))
						{
							foreach (DataRow dr in dt.Rows)
							{
								ToolingResource x = new ToolingResource();
								x.LoadFrom(dr);
								x._loaded = true;
								all.Add(x);
								byid.Add(x._ID, x);
								byname.Add(x._UID, x);
							}
						}
						TSCacheUpdated = DMS.TSNow;
					}
				}
				return all;
			}
		}

		static ToolingResource()
		{
			TableChanged += (evn, _) => IsCacheDirty = true;
		}

	}

}
