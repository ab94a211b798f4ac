/*
 * Keeps stock sheet records from the Sheets table in static caches: a list and an ID dictionary,
 * rebuilt whenever a Table.Sheet event marks them dirty. Each instance loads its own row on the
 * first property read. Every setter writes straight to the database and fires a Table.Sheet event
 * that names the changed field. Per-machine margins and clamp positions are stored in
 * MacSheetDatas as one "margins;clamps" string per sheet and machine. These are cached per
 * instance and reread when a shared token in DMS.Ints changes. Custom profile fields are exposed
 * as dynamic members and saved by UpdateCustomFields.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using System.Dynamic;
using System.Globalization;
using System.Linq;
using Atom;
using DMSLib;

namespace NorleFen
{
	public class Sheet : System.Dynamic.DynamicObject, IComparable<Sheet>, IEquatable<Sheet>
	{
		public const string PROFILE = "Sheet";
		
		/// <summary>
		/// Orders by descending ID, because the comparison is made from other to this. A null other
		/// sorts first.
		/// </summary>
		public int CompareTo(Sheet other)
		{
			if (other == null)
				return 1;
			else
				return other.ID.CompareTo(ID);
		}

		public string Name
		{
			get
			{
				// Returns an empty name when the material is not found, so ToString never fails on
				// a missing material.
				var material = MEnt.Materials[MaterialID];
				if (material == null)
					return "";
				else
					return string.Format("{0}: {1}",
						material.DisplayName,
						DisplaySize
						);
			}
		}

		// IEquatable<Sheet>
		public bool Equals(Sheet other)
		{
			// Identity is the database ID alone, so two instances loaded separately for the same
			// row are equal and hash alike.
			return 
				other != null && 
				this.ID == other.ID;
		}

		public override bool Equals(Object obj)
		{
			return Equals(obj as Sheet);
		}

		public override int GetHashCode()
		{
			return ID.GetHashCode();
		}

		public override string ToString()
		{
			return Name;
		}

		// Some extra helper method that can be used to manipulate the quantity of the sheets.
		public bool UpdateQty(int qty)
		{
			// A negative quantity is rejected before the database is touched.
			if (qty < 0)
				return false; // Cannot update qty to negative.

			bool b;
			// Qty is the cached value, and SetQty only succeeds if the row still holds it. If
			// another writer has changed the row, this returns false and nothing is updated. For
			// example, Qty 5 and UpdateQty(8) runs UPDATE ... WHERE Qty='5', then raises
			// OnSheetsAdded. UpdateQty(3) updates the row but raises nothing.
			int oldQty = this.Qty;

			// b & IF(qty > oldQty, fire event).  SetQty(qty) won't fire event on UpdateQty case
			if ((b = SetQty(oldQty, qty)) == true &&
				qty > oldQty)
			{
				// Fire event!
				// We fire event if updated qty is larger then the original qty only.
				Material.OnSheetsAdded(this.MaterialID);
			}

			return b;
		}

		//-------------------------------------------------------------
		//      U S E F U L   P R O P E R T I E S
		//-------------------------------------------------------------
		
		public string DisplaySize
		{
			get
			{
				return string.Format(
					"{0}x{1}",
					UnitSystem.ToLengthUnit2(Width),
					UnitSystem.ToLengthUnit2(Height)
					);
			}
		}

		/// <summary>
		/// Reads the part before the first ';' of the stored string, such as "1,1,2,2" from
		/// "1,1,2,2;10,20.5". If a specific machine has no margin, or its margins sum to zero or
		/// less, the machine -1 entry is used instead.
		/// </summary>
		public SheetMargin GetMargin(Int16 machineid = -1)
		{
			SheetMargin margin;
			margin.Left = 0;
			margin.Right = 0;
			margin.Top = 0;
			margin.Bottom = 0;
			var d = GetData(new MacDataSheetKey(this.ID, machineid));
			if (d != null)
			{
				var cs = d.SheetData.Split(';');
				if (cs.Length > 0 &&
					!string.IsNullOrEmpty(cs.First()))
				{
					margin = SheetMargin.Parse(cs.First(), false);
				}
			}
			if (machineid != -1 && !margin.HasValue)
				margin = GetMargin(-1);
			return margin;
		}

		public void SetMargin(SheetMargin margin, Int16 machineid = -1)
		{
			SetMacData(margin, GetClamps(machineid), machineid);
		}

		/// <summary>
		/// Clamps are read only when the string has a ';'. For example, ";10,20.5" gives {10, 20.5}
		/// with no margin. A machine without clamps falls back to the machine -1 entry. A value
		/// that is not a number makes float.Parse throw.
		/// </summary>
		public float[] GetClamps(Int16 machineid = -1)
		{
			var d = GetData(new MacDataSheetKey(this.ID, machineid));
			float[] clamps = null;
			if (d != null)
			{
				var cs = d.SheetData.Split(';');
				if (cs.Length > 1 &&
					!string.IsNullOrEmpty(cs.Last()))
				{
					var last = cs.Last();
					clamps = last.Split(',')
						.Select(x => float.Parse(x.Trim(), CultureInfo.InvariantCulture))
						.ToArray();
				}
			}
			if (machineid != -1 && clamps == null)
				clamps = GetClamps(-1);
			return clamps;
		}

		public void SetClamps(float[] clamps, Int16 machineid = -1)
		{
			SetMacData(GetMargin(machineid), clamps, machineid);
		}

		/// <summary>
		/// Margins "1,1,1,1" with no clamps give "1,1,1,1;", which is trimmed to "1,1,1,1". With
		/// neither value, ";" trims to empty, and the existing row is deleted.
		/// </summary>
		public void SetMacData(SheetMargin margin, float[] clamps, Int16 machineid = -1)
		{
			var margins = margin.HasValue ? margin.ToString() : "";
			var clampStr = (clamps == null || clamps.Length <= 0) ? "" :
				clamps.Select(x => Math.Round(x, 5).ToString(CultureInfo.InvariantCulture)).ToCSV();
			var str = string.Format("{0};{1}", margins, clampStr)
				.TrimEnd(';');// Make sure to remove the last ';' if there's no last element i.e. 'clamp'

			var key = new MacDataSheetKey(this.ID, machineid);
			var sd = GetData(key);
			lock (sMacData) // Need lock for this greater block of code!  getting/manipulating SheetData!
			{
				// Starts true, so any non-empty write changes the shared token. An empty write
				// changes it only when a row was actually deleted.
				bool deleted = true;
				if (string.IsNullOrEmpty(str))
				{
					deleted = sd != null;
					if (deleted)
					{
						DMS.Exec(
							"DELETE FROM MacSheetDatas WHERE ID={0}",
							sd.ID
							);
						sMacData.Remove(key);
					}
				}
				else
				{
					if (sd != null)
					{
						sd.SheetData = str;
					}
					else
					{
						sMacData[key] = new MacSheetData(ID, machineid, str, (int)MacDataType.Sheet);
					}
				}

				if (deleted)
					DMS.Ints["MENT~MacSheetDataKey"] =new Random().Next();
			}
		}
		
		//-------------------------------------------------------------
		//      C U S T O M   F I E L D S    S U P P O R T
		//-------------------------------------------------------------
		bool miCustomFieldsDirty = false;
		/// <summary>
		/// Set and filled once per instance by LoadExtraFields. Later changes to the profile are
		/// not seen by an instance that is already loaded.
		/// </summary>
		Profile mProfile = null;
		Dictionary<Field, object> mExtra = null;
		public override IEnumerable<string> GetDynamicMemberNames()
		{
			LoadExtraFields();
			if (mExtra.Count == 0)
				return base.GetDynamicMemberNames();

			return base.GetDynamicMemberNames().Union(
				mExtra.Keys.Select(x => x.Name)
				);
		}

		public override bool TryGetMember(System.Dynamic.GetMemberBinder binder, out object result)
		{
			// Real members of the derived class are tried first. Only unresolved names are looked
			// up as profile fields.
			if (base.TryGetMember(binder, out result))
				return true;

			LoadExtraFields();
			var field = mProfile.AllFields[binder.Name];
			if (field == null)
				return false;

			// Only custom fields are loaded into mExtra, so a profile field that is not custom
			// fails here unless it was set earlier through TrySetMember.
			return mExtra.TryGetValue(field, out result);
		}

		public override bool TrySetMember(SetMemberBinder binder, object value)
		{
			if (base.TrySetMember(binder, value))
				return true;

			LoadExtraFields();
			var field = mProfile.AllFields[binder.Name];
			if (field == null)
				return false;
			else
			{
				// Any field found in the profile is accepted, and UpdateCustomFields later writes
				// every key in mExtra.
				mExtra[field] = value;
				miCustomFieldsDirty = true;
				return true;
			}
		}

		/// <summary>
		/// Will return true if there's a need to update.
		/// </summary>
		public bool UpdateCustomFields()
		{
			LoadExtraFields();
			if (!miCustomFieldsDirty)
				return false; // Don't really need to update.

			//  Need to update, here we go..
			mProfile.WriteData(this.ID, mExtra.Keys, mExtra.Values);
			// Cleared only after WriteData returns, so a failing write leaves the values marked
			// dirty.
			miCustomFieldsDirty = false;

			return true;
		}

		private void LoadExtraFields()
		{
			if (mExtra == null)
			{
				// When there are no custom fields, mProfile is still set and mExtra stays empty.
				// This lets the dynamic member methods dereference both.
				mProfile = DMS.Profiles[NorleFen.P.Sheet];
				mExtra = new Dictionary<Field, object>();
				var fields = mProfile.AllFields.Where(x => x.IsCustom).ToList();
				if (fields.Count == 0)
					return;

				var values = mProfile.ReadData(this.ID, fields);
				for (int i = 0; i < fields.Count; i++)
				{
					// Database nulls become plain null, so dynamic callers never see DBNull.
					if (values[i] == DBNull.Value)
						values[i] = null;

					mExtra[fields[i]] = values[i];
				}

				miCustomFieldsDirty = false;
			}
		}

		/// <summary>
		/// Belongs to each instance and is keyed by sheet and machine. GetData fills it with every
		/// machine's row for the sheet at once.
		/// </summary>
		private Dictionary<MacDataSheetKey, MacSheetData> sMacData = new Dictionary<MacDataSheetKey, MacSheetData>();
		private int mnUpdateToken = -1;
		private MacSheetData GetData(MacDataSheetKey key)
		{
			lock (sMacData)
			{
				// Try to get from sheet data...
				MacSheetData data;
				// Rereads when the key is missing or when another SetMacData has changed the
				// shared token since the last load. Rows are fetched by ID through
				// MacSheetData.ByID. Existing entries are overwritten but not removed.
				if (!sMacData.TryGetValue(key, out data) || mnUpdateToken != DMS.Ints["MENT~MacSheetDataKey"])
				{
					// Read from the database [Sheet.SheetData --> sMacData].
					var ids = DMS.QueryCol<Int16>(
						"SELECT ID FROM MacSheetDatas WHERE SheetID = {0}",
						key.SheetID
						);
					foreach (var id in ids)
					{
						var d = MacSheetData.ByID(id);
						sMacData[new MacDataSheetKey(key.SheetID, d.MachineID)] = d;
					}

					// Data read from the database, let's refer to updated record in SheetData...
					sMacData.TryGetValue(key, out data);

					// Done with all, let's update with the latest token...
					mnUpdateToken = DMS.Ints["MENT~MacSheetDataKey"].GetValueOrDefault();
				}

				return data;
			}
		}
		//-------------------------------------------------------------
		//      S H E E T    F I N D 
		//-------------------------------------------------------------
		public static Sheet ByAttributes(Int16 idMetal, float fThk, float fWidth, float fHeight)
		{
			// The key is rounded the same way as cached sheets: thickness to 2 decimals, size to
			// 1. So (3, 1.499, 1219.96, 2438.44) looks up (3, 1.5, 1220.0, 2438.4). idMetal must
			// be a material type, since cached keys use material.MaterialType.
			var key = new SheetAttribute(idMetal, fThk, fWidth, fHeight);
			Sheet retval;
			lock (_lockObj)
			{
				// The lookup is rebuilt when it was never built or when All has reloaded since
				// then, which changes TSCacheUpdated.
				var sheets = All;
				if (TSUpdated == 0 ||
					TSUpdated != TSCacheUpdated)
					bySheetID.Clear();

				if (bySheetID.Count == 0)
				{
					foreach (var sheet in sheets)
						if (MEnt.Materials[sheet.MaterialID] != null)
							bySheetID[new SheetAttribute(sheet)] = sheet;
					TSUpdated = TSCacheUpdated;
				}
				retval = null;
				bySheetID.TryGetValue(key, out retval);
			}
			return retval;
		}
		private static int TSUpdated = 0;
		private static object _lockObj = new object();
		
		struct MacDataSheetKey
		{
			public Int16 SheetID;
			public Int16 MachineID;

			int _hash;
			public MacDataSheetKey(Int16 sheeid, Int16 machineid)
			{
				SheetID = sheeid;
				MachineID = machineid;
				// The hash is fixed at construction from "sheet:machine", such as "12:-1". Machine
				// -1 is the default entry that the getters fall back to.
				_hash = (sheeid.ToString() + ":" + machineid.ToString()).GetHashCode();
			}

			public override int GetHashCode()
			{
				return _hash;
			}
		}
		struct SheetAttribute
		{
			public Int16 MetalID;
			public float Thickness;
			public float Width;
			public float Height;

			int _hash; // memoize!!!!
			public SheetAttribute(Int16 idMetal, float fThk, float fWidth, float fHeight)
			{
				MetalID = idMetal;
				// .ToString() is not the most accurate when converting to string. i.e. (96.8542).ToString() --> 96.8542
				//                Math.Round(fThk, 2)        is better on this case.  Converting to precision that we want.
				Thickness = (float)Math.Round(fThk, 2);
				Width = (float)Math.Round(fWidth, 1);
				Height = (float)Math.Round(fHeight, 1);
				_hash = 0;
			}

			public SheetAttribute(Sheet sh)
			{
				var material = MEnt.Materials[sh.MaterialID];
				MetalID = material.MaterialType;
				Thickness = (float)Math.Round(material.Thickness, 2);
				Width = (float)Math.Round(sh.Width, 1);
				Height = (float)Math.Round(sh.Height, 1);
				_hash = 0;
			}
			
			public override int GetHashCode()
			{
				if (_hash == 0)
				{				
					// Computed on first use from the rounded values, so lookups and cache keys
					// built from equal inputs hash alike.
					_hash = string.Format("{0}:{1}:{2}:{3}", MetalID, Thickness, Width, Height).GetHashCode();
				}
				
				return _hash;
			}
		}
		private static Dictionary<SheetAttribute,  Sheet> bySheetID = new Dictionary<SheetAttribute,Sheet>();

		protected short _ID;
		protected short _MaterialID;
		protected float _Width;
		protected float _Height;
		protected int _Qty;
		protected short _Grain;
		protected int _SheetPriority;
		protected float _UnitCost;
		protected string _Location;
		protected string _Comments;
		protected string _Tag;
		protected bool _loaded;
		
		public static bool IsCacheDirty = false;
		public static int TSCacheUpdated = 0;


        /// <summary>
        /// Column order must match the SELECT in Load and All. Numeric sizes and cost arrive as
        /// double and are narrowed to float. Tag goes through DMS.Cast instead of a direct cast.
        /// </summary>
        public virtual void LoadFrom(System.Data.DataRow dr)
        {
          _ID = (Int16)dr[0];
			_MaterialID = (Int16)dr[1];
			_Width = (float)(double)dr[2];
			_Height = (float)(double)dr[3];
			_Qty = (int)dr[4];
			_Grain = (Int16)dr[5];
			_SheetPriority = (int)dr[6];
			_UnitCost = (float)(double)dr[7];
			_Location = (string)dr[8];
			_Comments = (string)dr[9];
			_Tag = DMS.Cast<string>(dr[10]);
        }

        public virtual void LoadFrom(List<object> dr)
        {
            _ID = (Int16)dr[0];
            _MaterialID = (Int16)dr[1];
            _Width = (float)(double)dr[2];
            _Height = (float)(double)dr[3];
            _Qty = (int)dr[4];
            _Grain = (Int16)dr[5];
            _SheetPriority = (int)dr[6];
            _UnitCost = (float)(double)dr[7];
            _Location = (string)dr[8];
            _Comments = (string)dr[9];
            _Tag = DMS.Cast<string>(dr[10]);
        }

		protected Sheet()
		{
		}

		static List<Sheet> all = new List<Sheet>();
		static Dictionary<int,Sheet> byid = new Dictionary<int, Sheet>();
		
		private Sheet(Int16 id)
		{
			_ID = id;
		}

		/// <summary>
		/// Loads the row on demand for instances created by ID. It returns false when the row no
		/// longer exists and leaves the fields at their defaults.
		/// </summary>
		public virtual bool Load()
		{
			if( _loaded )
				return true;

			var row = DMS.QueryRowLite("SELECT Sheets.ID,MaterialID,Width,Height,Qty,Grain,SheetPriority,UnitCost,Location,Comments,Tag FROM Sheets WHERE Sheets.ID={0}"
										,_ID);
			if( row == null )
				return false;

			LoadFrom(row);
			_loaded = true;
			return true;
		}

		/// <summary>
		/// Inserts a new row and takes the generated ID. It then fires event "1,&lt;id&gt;" and
		/// joins the static caches only if they are already filled. An empty cache picks the row up
		/// on its next full load.
		/// </summary>
		public Sheet(int materialid, double width, double height, int qty, int grain=0, int sheetpriority=1, double unitcost=0, string location="", string comments="", string tag="")
		{
			_MaterialID = (Int16)materialid;
			_Width = (float)width;
			_Height = (float)height;
			_Qty = qty;
			_Grain = (Int16)grain;
			_SheetPriority = sheetpriority;
			_UnitCost = (float)unitcost;
			_Location = location;
			_Comments = comments;
			_Tag = tag;
			_ID = (Int16)DMS.ExecInsert("INSERT INTO Sheets (MaterialID,Width,Height,Qty,Grain,SheetPriority,UnitCost,Location,Comments,Tag) VALUES ('{0}','{1}','{2}','{3}','{4}','{5}','{6}','{7}','{8}','{9}')",
										_MaterialID,_Width,_Height,_Qty,_Grain,_SheetPriority,_UnitCost,SqlText(_Location),SqlText(_Comments),SqlText(_Tag));
			DMS.FireEvent(SIDTableEvent,"1,{0}",_ID);

			lock( all )
			{
				if( all.Count > 0 && !byid.ContainsKey(_ID) )
					all.Add(this);
				if( byid.Count > 0 && !byid.ContainsKey(_ID) )
					byid.Add(_ID,this);
			}
		}

		/// <summary>
		/// Doubles single quotes so that text values fit inside the quoted SQL literals used below.
		/// </summary>
		private static string SqlText(string s)
		{
			return s == null ? null : s.Replace("'", "''");
		}

		static int sidTableEvent = 0;
		static public event DMSEventHandler TableChanged { add { DMS.Signup(SIDTableEvent,null,value); } remove { DMS.Unsignup(SIDTableEvent,null,value); } }
		/// <summary>
		/// Resolved lazily from DMS the first time, then reused. Event payloads are "1,id" for an
		/// insert, "2" after DeleteAll, and "4,Field,id" for a field change.
		/// </summary>
		static public int SIDTableEvent { get { if( sidTableEvent == 0 ) sidTableEvent = DMS.EventID("Table.Sheet"); return sidTableEvent; } }

		static public void DeleteAll()
		{
			DMS.Exec("DELETE FROM Sheets");
			all.Clear();
			byid.Clear();
            DMS.FireEvent(SIDTableEvent, "2");
		}

		public Int16 ID { get { return _ID; } }
		/// <summary>
		/// ID needs no load. Every other getter calls Load first, so reading them on an instance
		/// whose row is gone returns defaults.
		/// </summary>
		public Int16 MaterialID { get { Load(); return _MaterialID; } }
		public float Width { get { Load(); return _Width; } set { DMS.Exec("UPDATE Sheets SET Width='{0}' WHERE ID={1}",value,_ID); _Width=value; DMS.FireEvent(SIDTableEvent,"4,Width,{0}",_ID); } }
		public float Height { get { Load(); return _Height; } set { DMS.Exec("UPDATE Sheets SET Height='{0}' WHERE ID={1}",value,_ID); _Height=value; DMS.FireEvent(SIDTableEvent,"4,Height,{0}",_ID); } }
		public int Qty { get { Load(); return _Qty; } }
		public bool SetQty(int oldval, int newval)
		{
			// The update only matches while the row still holds oldval, so it fails on concurrent
			// changes. The cache and event are updated only when a row changed.
			var retval = DMS.Exec("UPDATE Sheets SET Qty='{0}' WHERE ID={1} AND Qty='{2}'",newval,ID,oldval);

			if (retval > 0)
			{
				_Qty = newval;
				DMS.FireEvent(SIDTableEvent, "4,Qty,{0}", _ID);
				return true;
			}
			else
				return false;
		}
		public Int16 Grain { get { Load(); return _Grain; } set { DMS.Exec("UPDATE Sheets SET Grain='{0}' WHERE ID={1}",value,_ID); _Grain=value; DMS.FireEvent(SIDTableEvent,"4,Grain,{0}",_ID); } }
		public int SheetPriority { get { Load(); return _SheetPriority; } set { DMS.Exec("UPDATE Sheets SET SheetPriority='{0}' WHERE ID={1}",value,_ID); _SheetPriority=value; DMS.FireEvent(SIDTableEvent,"4,SheetPriority,{0}",_ID); } }
		public float UnitCost { get { Load(); return _UnitCost; } set { DMS.Exec("UPDATE Sheets SET UnitCost='{0}' WHERE ID={1}",value,_ID); _UnitCost=value; DMS.FireEvent(SIDTableEvent,"4,UnitCost,{0}",_ID); } }
		public string Location { get { Load(); return _Location; } set { DMS.Exec("UPDATE Sheets SET Location='{0}' WHERE ID={1}",SqlText(value),_ID); _Location=value; DMS.FireEvent(SIDTableEvent,"4,Location,{0}",_ID); } }
		public string Comments { get { Load(); return _Comments; } set { DMS.Exec("UPDATE Sheets SET Comments='{0}' WHERE ID={1}",SqlText(value),_ID); _Comments=value; DMS.FireEvent(SIDTableEvent,"4,Comments,{0}",_ID); } }
		public string Tag { get { Load(); return _Tag; } set { DMS.Exec("UPDATE Sheets SET Tag='{0}' WHERE ID={1}",SqlText(value),_ID); _Tag=value; DMS.FireEvent(SIDTableEvent,"4,Tag,{0}",_ID); } }

		static public Sheet ByID(Int16 id)
		{
			// Reading All first ensures byid is filled. IDs of zero or less return null.
			Sheet retval = null;
			if( id > 0 && All.Count > 0 )
				byid.TryGetValue(id,out retval);
			return retval;
		}

		static public List<Sheet> All
		{
			get
			{
				lock( all )
				{
					// Set by the TableChanged handler, so any Table.Sheet event forces the next
					// read to requery the whole table.
					if (IsCacheDirty)
					{
						// Need to reload the whole set of caches.
						all.Clear();
						IsCacheDirty = false;
					}

					// An empty Sheets table leaves the list empty, so it is queried again on every
					// access.
					if( all.Count == 0 )
					{
						byid.Clear();
						var dt = DMS.Query("SELECT Sheets.ID,MaterialID,Width,Height,Qty,Grain,SheetPriority,UnitCost,Location,Comments,Tag FROM Sheets");
						foreach( DataRow drow in dt.Rows )
						{
							var val = new Sheet();
							val.LoadFrom(drow);
							val._loaded = true;
							all.Add(val);
							byid.Add(val._ID, val);
						}
						dt.Dispose();
						// The timestamp lets ByAttributes detect that its attribute lookup is out
						// of date.
						TSCacheUpdated = DMS.TSNow;
					}

					return all;
				}
			}
		}
		static Sheet()
		{
			// Subscribes once per process, so every table event marks the caches dirty.
			TableChanged += (a, b) => { IsCacheDirty = true; };
		}
	}

	/// <summary>
	/// Represents Sheet margins present inside Sheets Layout.
	/// </summary>
	public struct SheetMargin
	{
		public double Left;
		public double Right;
		public double Top;
		public double Bottom;

		public SheetMargin(double fVal)
			: this(fVal, fVal, fVal, fVal)
		{
		}

		public SheetMargin(double left, double right, double top, double bottom)
		{
			Left = left;
			Right = right;
			Top = top;
			Bottom = bottom;
		}

		/// <summary>
		/// Zero margins count as no value, which is how GetMargin and SetMacData decide to fall
		/// back or to store nothing. Margins such as (1,-1,0,0) also count as none.
		/// </summary>
		public bool HasValue { get { return Left + Right + Top + Bottom > 0; } }

		public override String ToString()
		{
			// Rounds to 5 decimals. This is the comma form that Parse reads back from the stored
			// string.
			return string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3}",				 
				Math.Round(Left, 5),
				Math.Round(Right, 5),
				Math.Round(Top, 5),
				Math.Round(Bottom, 5)
				);
		}

		public string DisplayString
		{
			get
			{
				return string.Format("{0}, {1}, {2}, {3}",
					UnitSystem.ToThicknessUnit2(Left),
					UnitSystem.ToThicknessUnit2(Right),
					UnitSystem.ToThicknessUnit2(Top),
					UnitSystem.ToThicknessUnit2(Bottom)
					);
			}
		}

		public static SheetMargin Parse(string str, bool iConvertToCurrentUnit=false)
		{
			var ds = str.Split(',')
				.Select(x => 
				{
					double a = double.Parse(x.Trim(), CultureInfo.InvariantCulture);
					if (iConvertToCurrentUnit)
						a = UnitSystem.ToLength(a);
					return a;
				})
				.ToArray();

			// Exactly four values are required. A non-numeric part throws from double.Parse before
			// this check.
			if (ds.Length != 4)
				throw new FormatException("Input not in correct format");

			return new SheetMargin(ds[0], ds[1], ds[2], ds[3]);
		}
	}
}
