using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using System.Text;
using System.Text.RegularExpressions;
using System.IO;
using DMSLib;
using Atom;

namespace NorleFen
{
	public class WorkflowHint : Document
	{
		static Dictionary<int, WorkflowHint> _cache = new Dictionary<int, WorkflowHint>();

		public const string PROFILE = "WorkflowHint";

		/// <summary>
		/// Hint Group - e.g. [Shape]
		/// </summary>
		public string mSection;
		public Dictionary<string, string> mCurSection;
		public INIFile mContent;

		/* protected data members; accessible by subclasses */
		protected int? _ParentID;

		static public string GetHintFile(int? id)
		{
			if (id == null || id == 0) return null;
			string local = LocalCache.Fetch((int)id);
			if (!string.IsNullOrEmpty(local) && File.Exists(local)) return local;
			return null;
		}

		static public INIFile GetINI(int? id)
		{
			if (id == null || id == 0) return null;
			string local = LocalCache.Fetch((int)id);
			if (!string.IsNullOrEmpty(local) && File.Exists(local)) return new INIFile(local);
			return null;
		}
		static public WorkflowHint Get(int? id)
		{
			if (id == null || id == 0) return null;
			bool foundLocal;
			string local = LocalCache.Fetch((int)id, out foundLocal);
			if (local.Length == 0) return null;
			WorkflowHint hints = null;
			if (foundLocal)
			{
				if (_cache.TryGetValue((int)id, out hints)) return hints;
			}
			_cache[(int)id] = hints = new WorkflowHint((int)id, new INIFile(local));
			return hints;
		}
		/// <summary>
		/// Internal constructor - you must construct with one of the constructors or the Get static method
		/// </summary>

		private WorkflowHint(Int32 id, INIFile content)
			: this(id)
		{
			mContent = content;
		}

		public WorkflowHint SetSection(string section)
		{
			if (section != mSection)
			{
				this.mSection = section;
				mCurSection = GetSection(section);
			}
			return this;
		}

		public T Get<T>(string key)
		{
			T t = default(T);
			var c = Get(key);
			if (c.Length > 0) t = Converter.Convert<T>(Get(key));
			return t;
		}
		public string Get(string key)
		{
			string str = null;
			if (mCurSection != null) mCurSection.TryGetValue(key, out str);
			if (str == null) str = "";
			return str;
		}

		Dictionary<string, Dictionary<string, string>> mSections = new Dictionary<string, Dictionary<string, string>>();
		public Dictionary<string, string> GetSection(string section)
		{
			if (mContent == null) return null;
			Dictionary<string, string> d = null;
			if (!mSections.TryGetValue(section, out d))
			{
				d = mSections[section] = mContent.GetSection(section);
			}
			return d;
		}

		public Dictionary<string, string> GetPartHints(string partname)
		{
			if (mContent == null) return null;

			mContent.Section = "NameMap";
			int index = mContent.GetN(partname);
			if (index <= 0) return null;

			return GetSection("Part" + index);
		}
		public bool GetHint<T>(string section, string key, out T data)
		{
			data = default(T);
			var d = GetSection(section);
			if (d == null) return false;
			string s;
			if (d.TryGetValue(key,out s) && !string.IsNullOrEmpty(s))
			{
				data = Converter.Convert<T>(s);
				return true;
			}
			return false;
		}
		/// <summary>
		/// Look up a single hint of the part with the given name
		/// </summary>
		public bool GetPartHint<T>(string partname, string key, out T data)
		{
			data = default(T);
			var d = GetPartHints(partname);
			if (d == null) return false;
			string s;
			if (d.TryGetValue(key, out s) && !string.IsNullOrEmpty(s))
			{
				data = Converter.Convert<T>(s);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Construct a (empty) Documents object in RAM that is ready to be given to ByID or ByName to retrieve from the database.
		/// </summary>

		protected WorkflowHint()
		{
		}
		/// <summary>
		/// Loads the data for this object from a row of SQL data. All columns must be present.
		/// </summary>

		public override void LoadFrom(DataRow dr)
		{
			base.LoadFrom(dr);
			_ParentID = DMS.Cast<int?>(dr[13]);
		}
		public override void LoadFrom(List<object> dr)
		{
			base.LoadFrom(dr);
			_ParentID = DMS.Cast<int?>(dr[13]);
		}

		/// <summary>
		/// Internal constructor - you must construct with one of the constructors or the Get static method
		/// </summary>

		private WorkflowHint(Int32 id)
		{
			_ID = id;
		}

		/// <summary>
		/// Call this before accessing data members to ensure that all columns have been loaded
		/// without forcing full load of all rows in the table.
		/// </summary>
		/// <returns>true if object was loaded from database or false if it is invalid (i.e. the id is not in the database).</returns>

		public override bool Load()
		{
			// already loaded!
			if (_loaded) return true;
			List<object> dr = DMS.QueryRowLite("SELECT Documents.ID,FolderID,AuthorID,Revision,ProfileID,Name,Modified,Created,IsCheckedOut,Bytes,StateID,ErrorCode,IsDirty,ParentID FROM Documents JOIN WorkflowHints ON Documents.ID=WorkflowHints.ID WHERE Documents.ID={0}",
		_ID);
			if (dr == null) return false;
			LoadFrom(dr);
			_loaded = true;
			return true;
		}

		/// <summary>
		/// Creates a WorkflowHint object from a particular file and places it in the database.
		/// </summary>

		public WorkflowHint(int idFolder, string docfile, int idState, string remotename = "")
		{
			Dictionary<string, object> innerColumns = new Dictionary<string, object>();
			_ID = DMS.ImportDocument(idFolder, docfile, P.WorkflowHint, idState, innerColumns, remotename);
		}

		public WorkflowHint(int idFolder, string docfile, int idState, int? parentid, string remotename = "")
		{
			Dictionary<string, object> innerColumns = new Dictionary<string, object>();
			innerColumns["ParentID"] = parentid;
			_ParentID = parentid;
			_ID = DMS.ImportDocument(idFolder, docfile, P.WorkflowHint, idState, innerColumns, remotename);
		}

		/// <summary>
		/// Master WorkflowHint to overlay atop this one
		/// </summary>

		public int? ParentID
		{
			get
			{
				Load();
				return _ParentID;
			}
			set
			{
				if (value == null) DMS.Exec("UPDATE WorkflowHints SET ParentID=NULL WHERE ID={0}", _ID);
				else DMS.Exec("UPDATE WorkflowHints SET ParentID='{0}' WHERE ID={1}", value, _ID);
				_ParentID = value;
			}
		}

		public static WorkflowHint ByID(int id)
		{
			if (id == 0 || id != DMS.Query<int>("SELECT ID FROM WorkflowHints WHERE ID={0}", id)) return null;
			var dr = new WorkflowHint(id);
			return dr;
		}
	}
}
