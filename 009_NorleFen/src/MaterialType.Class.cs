/*
 * Wraps rows of the MaterialTypes table keyed by MCAMID. Each object loads its row lazily, and a
 * process-wide cache holds a list plus indexes by ID and by case-insensitive name. All rebuilds
 * the cache from a single query when the list is empty or IsCacheDirty is set, and the static
 * constructor sets that flag from the table-change event. Writes go to the database first, then to
 * the field, then fire the table event with a code string: 1 for insert, 2 for delete-all and 4
 * for a column change.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DMSLib;
using System.Linq;

namespace NorleFen
{
	public class MaterialType : IEquatable<MaterialType> {
		#region Static
		public const string PROFILE = "MaterialType";
		private static int sidTableEvent = 0;

		public static bool IsCacheDirty = false;
		public static int TSCacheUpdated = 0;

		static MaterialType()
		{
			TableChanged += (a,b)=>IsCacheDirty = true;
		}

		/// <summary>
		/// Distinct MaterialType values found in Materials, each passed through MEnt.MaterialTypes.
		/// A null query result gives an empty list.
		/// </summary>
		public static List<MaterialType> GetUsed()
		{
			List<short> ids = DMS.QueryCol<short>("SELECT DISTINCT MaterialType FROM Materials");
			if (ids == null) return new List<MaterialType>();
			return ids.Select(x => MEnt.MaterialTypes[x]).ToList();
		}
		#endregion

		#region Methods
		#region Constructors
		protected short _MCAMID;
		protected string _MCAMName;
		protected float _Density;
		protected short _MCAMType;
		protected float _UnitCost;
		protected string _Tag;
		protected bool _loaded = false;

		/// <summary>
		/// Identity is the MCAMID alone. Reading MCAMID calls Load first.
		/// </summary>
		public bool Equals(MaterialType other) {
			return other != null && this.MCAMID == other.MCAMID;
		}

		public override bool Equals(object obj) {
			return Equals(obj as MaterialType);
		}

		public override int GetHashCode() {
			return MCAMID.GetHashCode();
		}


		public override string ToString() {
			return MCAMName;
		}

		protected MaterialType() { }
		/// <summary>
		/// Column order must match the SELECT in Load and All: MCAMID, MCAMName, Density, MCAMType,
		/// UnitCost, Tag. Density and UnitCost are read as double and narrowed to float.
		/// </summary>
		public virtual void LoadFrom(DataRow dr) {
			_MCAMID = (short)dr[0];
			_MCAMName = (string)dr[1];
			_Density = (float)(double)dr[2];
			_MCAMType = (short)dr[3];
			_UnitCost = (float)(double)dr[4];
			_Tag = DMS.Cast<string>(dr[5]);
		}

		public virtual void LoadFrom(List<object> dr)
		{
			_MCAMID = (short)dr[0];
			_MCAMName = (string)dr[1];
			_Density = (float)(double)dr[2];
			_MCAMType = (short)dr[3];
			_UnitCost = (float)(double)dr[4];
			_Tag = DMS.Cast<string>(dr[5]);
		}

		private MaterialType(short id) {
			_MCAMID = id;
		}
		/// <summary>
		/// Queries at most once per object. When no row is found it returns false and leaves
		/// _loaded unset, so the next property read queries again.
		/// </summary>
		public virtual bool Load() {
			if (_loaded) return true;
			List<object> dr = DMS.QueryRowLite("SELECT MaterialTypes.MCAMID,MCAMName,Density,MCAMType,UnitCost,Tag FROM MaterialTypes WHERE MaterialTypes.MCAMID={0}", _MCAMID);
			if (dr == null) return false;
			LoadFrom(dr);
			_loaded = true;
			return true;
		}

		/// <summary>
		/// The int and double arguments are narrowed to short and float. In the default unchecked
		/// context an MCAMID above 32767 wraps to a negative value. The new object joins the cache
		/// only when the cache is already filled; an empty cache stays empty and picks up the new
		/// row on the next read of All.
		/// </summary>
		public MaterialType(int mcamid, string mcamname, double density, int mcamtype, double unitcost = 0, string tag = "") {
			_MCAMID = (short)mcamid;
			_MCAMName = mcamname;
			_Density = (float)density;
			_MCAMType = (short)mcamtype;
			_UnitCost = (float)unitcost;
			_Tag = tag;
			DMS.Exec("INSERT INTO MaterialTypes (MCAMID,MCAMName,Density,MCAMType,UnitCost,Tag) VALUES ('{0}','{1}','{2}','{3}','{4}','{5}')", _MCAMID, SqlString(_MCAMName), _Density, _MCAMType, _UnitCost, SqlString(_Tag));
			DMS.FireEvent(SIDTableEvent, "1,{0}", _MCAMID);
			lock (all) {
				if (MaterialType.all.Count > 0) MaterialType.all.Add(this);
				if (MaterialType.byid.Count > 0) MaterialType.byid.Add(_MCAMID, this);
				if (MaterialType.byname.Count > 0) MaterialType.byname.Add(_MCAMName, this);
			}
		}
		#endregion Constructors

		/// <summary>
		/// Doubles each single quote so the text can sit inside a '...' SQL literal.
		/// </summary>
		private static string SqlString(string s)
		{
			return s == null ? null : s.Replace("'", "''");
		}

		#region Implement IPersistentObject
		public static event DMSEventHandler TableChanged {
			add { DMS.Signup(SIDTableEvent, null, value); }
			remove { DMS.Unsignup(SIDTableEvent, null, value); }
		}

		/// <summary>
		/// Looked up once from DMS.EventID and reused afterwards. Zero means it has not been
		/// fetched yet.
		/// </summary>
		public static int SIDTableEvent {
			get {
				if (sidTableEvent == 0)
					sidTableEvent = DMS.EventID("Table.MaterialType");
				return sidTableEvent;
			}
		}

		public static void DeleteAll() {
			DMS.Exec("DELETE FROM MaterialTypes");
			all.Clear();
			byid.Clear();
			byname.Clear();
			DMS.FireEvent(SIDTableEvent, "2");
		}
		#endregion

		#region Properties
		public short MCAMID {
			get {
				Load();
				return _MCAMID;
			}
			set {
				// The WHERE clause uses the old _MCAMID, so the field is updated only after the
				// row has been rewritten.
				DMS.Exec("UPDATE MaterialTypes SET MCAMID='{0}' WHERE MCAMID={1}", value, _MCAMID);
				_MCAMID = value;
				DMS.FireEvent(SIDTableEvent, "4,MCAMID,{0}", _MCAMID);
			}
		}
		public string MCAMName {
			get {
				Load();
				return _MCAMName;
			}
			set {
				DMS.Exec("UPDATE MaterialTypes SET MCAMName='{0}' WHERE MCAMID={1}", SqlString(value), _MCAMID);
				_MCAMName = value;
				DMS.FireEvent(SIDTableEvent, "4,MCAMName,{0}", _MCAMID);
			}
		}
		public float Density {
			get {
				Load();
				return _Density;
			}
		}
		public short MCAMType {
			get {
				Load();
				return _MCAMType;
			}
		}
		public float UnitCost {
			get {
				Load();
				return _UnitCost;
			}
			set {
				DMS.Exec("UPDATE MaterialTypes SET UnitCost='{0}' WHERE MCAMID={1}", value, _MCAMID);
				_UnitCost = value;
				DMS.FireEvent(SIDTableEvent, "4,UnitCost,{0}", _MCAMID);
			}
		}
		public string Tag {
			get {
				Load();
				return _Tag;
			}
			set {
				DMS.Exec("UPDATE MaterialTypes SET Tag='{0}' WHERE MCAMID={1}", SqlString(value), _MCAMID);
				_Tag = value;
				DMS.FireEvent(SIDTableEvent, "4,Tag,{0}", _MCAMID);
			}
		}
		#endregion
		#endregion

		#region Indexed Static Fields
		static List<MaterialType> all = new List<MaterialType>();
		static Dictionary<int, MaterialType> byid = new Dictionary<int, MaterialType>();
		static Dictionary<string, MaterialType> byname = new Dictionary<string, MaterialType>(StringComparer.OrdinalIgnoreCase);
		#endregion

		#region Static Query Methods

		/// <summary>
		/// An id of zero or less returns null without a lookup. Reading All first fills byid when
		/// the cache is empty or dirty.
		/// </summary>
		public static MaterialType ByID(short id)
		{
			MaterialType ret = null;
			if (id > 0 && All.Count > 0)
				lock (all) byid.TryGetValue(id, out ret);
			return ret;
		}

		public static MaterialType ByName(string name)
		{
			MaterialType ret = null;
			if (!string.IsNullOrEmpty(name) && All.Count > 0)
				lock (all) byname.TryGetValue(name, out ret);
			return ret;
		}

		/// <summary>
		/// The lock on all guards the rebuild. A dirty flag clears the list, and the empty list
		/// then triggers a reload of all three collections. Two rows with the same MCAMID, or names
		/// equal when case is ignored, make Add throw.
		/// </summary>
		public static List<MaterialType> All {
			get {
				lock (all) {
					if (IsCacheDirty) {
						all.Clear();
						IsCacheDirty = false;
					}
					if (all.Count == 0) {
						byid.Clear();
						byname.Clear();
						var dt = DMS.Query("SELECT MaterialTypes.MCAMID,MCAMName,Density,MCAMType,UnitCost,Tag FROM MaterialTypes");

						foreach (DataRow dr in dt.Rows) {
							var mx = new MaterialType();
							mx.LoadFrom(dr);
							mx._loaded = true;
							all.Add(mx);
							byid.Add(mx._MCAMID, mx);
							byname.Add(mx._MCAMName, mx);
						}
						dt.Dispose();
						// Records DMS.TSNow as the time of the latest reload.
						TSCacheUpdated = DMS.TSNow;
					}

					return all;
				}
			}
		}
		#endregion
	}

}
