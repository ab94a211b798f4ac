/*
 * Keeps the list of cuttable materials in a database table and mirrors it in a static cache: one
 * list plus two dictionaries, by ID and by name ignoring case. All rebuilds the cache when it is
 * empty or flagged dirty. Any table event raised for this class sets that flag, through a handler
 * registered in the static constructor. Instances built by the lazy constructor read their row
 * through Load on first property access. Setters write the column straight to the table and then
 * raise the table event. The lookup helpers resolve a material type first, then pick the material
 * whose thickness is nearest the one asked for, and AddMaterial creates one when no close enough
 * match exists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DMSLib;
using System.Data;
using Atom;

namespace NorleFen
{
    /// <summary>
    /// A Material is the gauge of steel, aliminum, etc which may be cut by the laser.
    /// A material must be created before laser parts are created.
    /// After that you may still add to or modify the Material available.
    /// The Name is the DisplayName of the material. The Sheet folders in the database are named by the Name.
    /// </summary>
    public class Material : IEquatable<Material>
    {
        //----------construction & loading------------------
        public const string PROFILE = "Material";
        /// <summary>
        /// Short database ID. It is the key of byid and the only thing Equals and GetHashCode
        /// compare.
        /// </summary>
        protected short _ID;
        protected string _Name;
        /// <summary>
        /// Holds a material type's MCAMID; AddMaterial passes mtype.MCAMID here. Type uses it as
        /// the index into MEnt.MaterialTypes.
        /// </summary>
        protected short _MaterialType;
        protected float _Thickness;
        protected float _UnitCost;
        protected float _BridgeGap;
        protected string _Tag;
        /// <summary>
        /// Set by Load and by the All rebuild. Once true, every getter's call to Load returns at
        /// once without a query.
        /// </summary>
        protected bool _loaded;

        /// <summary>
        /// Used by the All rebuild, which fills the fields itself through LoadFrom.
        /// </summary>
        protected Material() { }

        /// <summary>
        /// Loads the full definition from the selected DataRow. The DataRow is the result from a query of full definition.
        /// </summary>
        /// <param name="dr">OleDb DataRow result from a query of the full attribute set.</param>
        public virtual void LoadFrom(DataRow dr)
        {
           // 0      1     2            3          4           5        6
            // "Materials.ID,Name,MaterialType,Thickness,UnitCost,BridgeGap,Tag 
            _ID = (short)dr[0];
            // The column positions must match the SELECT lists in both Load and All. Reordering
            // either query without changing both LoadFrom overloads misassigns fields or fails a
            // cast.
            _Name = (string)dr[1];
            _MaterialType = (short)dr[2];
            // A boxed value can only be unboxed to its exact type, so the double column is unboxed
            // as double first and then narrowed to float.
            _Thickness = (float)(double)dr[3];
            _UnitCost = (float)(double)dr[4];
            _BridgeGap = (float)(double)dr[5];
            _Tag = dr[6].Cast<string>();
        }

        /// <summary>
        /// Loads the full definition from the selected List. The List is the result from a query of full definition.
        /// </summary>
        /// <param name="dr">OleDb List result from a query of the full attribute set.</param>
        public virtual void LoadFrom(List<object> dr)
        {
           // 0      1     2            3          4           5        6
            // "Materials.ID,Name,MaterialType,Thickness,UnitCost,BridgeGap,Tag 
            _ID = (short)dr[0];
            // Same mapping as the DataRow overload. Load uses this List form, the row from
            // QueryRowLite, so a column change has to be made in both overloads.
            _Name = (string)dr[1];
            _MaterialType = (short)dr[2];
            _Thickness = (float)(double)dr[3];
            _UnitCost = (float)(double)dr[4];
            _BridgeGap = (float)(double)dr[5];
            _Tag = dr[6].Cast<string>();
        }

        /// <summary>
        /// A non public constructor. Object's members are lazy loaded from the DB on demand.
        /// </summary>
        /// <param name="id">Appropriate ID number</param>
        private Material(short id)
        {
            // Only the ID is set here. Every other field keeps its default until a getter triggers
            // Load.
            _ID = id;
        }

        /// <summary>
        /// Forces all attributes to be loaded from the database.
        /// </summary>
        /// <returns>True for success.</returns>
        public virtual bool Load()
        {
            // Once loaded, no further queries are made, so later changes by other processes are
            // not seen through this object.
            if (_loaded) return true;
            var dr = DMS.QueryRowLite("SELECT Materials.ID,Name,MaterialType,Thickness,UnitCost,BridgeGap,Tag FROM Materials WHERE Materials.ID={0}",_ID);
            // On a missing row _loaded stays false, so the next getter queries again. The getters
            // ignore the bool, so they return the default field values in that case.
            if (dr == null) return false;
            LoadFrom(dr);
            _loaded = true;
            return true;
        }

        //---------------public construction--------

        /// <summary>
        /// Add a new Material to the table.
        /// </summary>
        /// <param name="name">Name (desc is * for now) of the material. This can be changed later. It is the DisplayName of the material. The Sheet folders in the database are named by the Name.</param>
        /// <param name="materialtype">Steel or other materialtype (e.g. MaterialTypes.Steel.MCAMID)</param>
        /// <param name="thickness">Thickness is the second part of the key to the Material, together with name. Generally this whould be the nearest stock offered by the laser shop for the full material name desc.</param>
        /// <param name="unitcost">Unit cost is input to parts costing calculations.</param>
        /// <param name="bridgegap">This is a nearly unused optional configuration parameter. In the past it let a user choose parts that occupy the same X,Y space in a cut to offer a bridge between their contours.</param>
        /// <param name="tag">A general text attribute</param>
        public Material(string name, int materialtype, double thickness, double unitcost = 0d, double bridgegap = 0d, string tag = "")
        {
            _Name = name;
            _MaterialType = (short)materialtype;
            _Thickness = (float)thickness;
            _UnitCost = (float)unitcost;
            _BridgeGap = (float)bridgegap;
            _Tag = tag;
            // The new ID comes back from ExecInsert and is narrowed to short. Text values go
            // through SqlLiteral; the numbers are written as quoted text.
            _ID = (short)DMS.ExecInsert("INSERT INTO Materials (Name,MaterialType,Thickness,UnitCost,BridgeGap,Tag) VALUES ('{0}','{1}','{2}','{3}','{4}','{5}')",SqlLiteral(_Name), _MaterialType, _Thickness, _UnitCost, _BridgeGap, SqlLiteral(_Tag));
            // Fired after the ID is known so listeners get it. The handler from the static
            // constructor reacts to this event by setting IsCacheDirty.
            DMS.FireEvent(SIDTableEvent, "1,{0}", _ID);

            // The object is appended only to caches that are already populated. An empty cache is
            // loaded from the table on the next All read and will include this row then; adding
            // the object to an empty list would make Count nonzero and skip that load. A cached
            // material that already has this name, ignoring case, keeps the name entry.
            lock (all) {
                if (all.Count>0) all.Add(this);
                if (byid.Count>0) byid.Add(_ID,this);
                if (byname.Count>0 && !byname.ContainsKey(_Name)) byname.Add(_Name,this);
            }
        }

        //------------table event handlers-----------------
        public static event DMSEventHandler TableChanged { add { DMS.Signup(SIDTableEvent,null, value); } remove { DMS.Unsignup(SIDTableEvent,null, value); } }
        /// <summary>
        /// 0 means the event ID has not been resolved yet.
        /// </summary>
        static int sidTableEvent = 0;
        /// <summary>
        /// Resolved from DMS on first use and reused after that.
        /// </summary>
        public static int SIDTableEvent { get { if (sidTableEvent==0) sidTableEvent=DMS.EventID("Table.Material"); return sidTableEvent; } }

        /// <summary>
        /// Deletes every Material from the table and clears the cache.
        /// </summary>
        public static void DeleteAll()
        {
            // The table is emptied before the caches are cleared, and the event is raised last, so
            // the dirty flag it sets leads the next All read to query the now empty table.
            DMS.Exec("DELETE FROM Materials");
            all.Clear();
            byid.Clear();
            byname.Clear();
            DMS.FireEvent(SIDTableEvent, "2");
        }

        /// <summary>
        /// Doubles single quotes so the text stays inside a quoted SQL string literal.
        /// </summary>
        private static string SqlLiteral(string s)
        {
            // Example: It's becomes It''s. A null input returns null.
            return s?.Replace("'", "''");
        }

        /// <summary>
        /// Does not call Load, so it works on lazily built instances without a query.
        /// </summary>
        public short ID { get { return _ID; } }
        public string Name {
            get { Load(); return _Name; } 
            // Setters write the database before the field and never call Load first. A later Load
            // reads the row that was just updated, so the two agree. byname is not rekeyed here;
            // its keys change only when All rebuilds the cache.
            set { DMS.Exec("UPDATE Materials SET Name='{0}' WHERE ID={1}",SqlLiteral(value),_ID);
                _Name = value;
                DMS.FireEvent(SIDTableEvent, "4,Name,{0}", _ID); }
        }
        /// <summary>
        /// No setter, so the type is fixed once the row is inserted.
        /// </summary>
        public short MaterialType { get { Load(); return _MaterialType; } }
        public float Thickness {
            get { Load(); return _Thickness; } 
            // Same order as the Name setter: update the column, set the field, raise the event
            // with this ID.
            set { DMS.Exec("UPDATE Materials SET Thickness='{0}' WHERE ID={1}",value,_ID);
                _Thickness = value;
                DMS.FireEvent(SIDTableEvent, "4,Thickness,{0}", _ID); }
        }
        public float UnitCost {
            get { Load(); return _UnitCost; } 
            set { DMS.Exec("UPDATE Materials SET UnitCost='{0}' WHERE ID={1}",value,_ID);
                _UnitCost = value;
                DMS.FireEvent(SIDTableEvent, "4,UnitCost,{0}", _ID); }
        }
        public float BridgeGap {
            get { Load(); return _BridgeGap; } 
            set { DMS.Exec("UPDATE Materials SET BridgeGap='{0}' WHERE ID={1}",value,_ID);
                _BridgeGap = value;
                DMS.FireEvent(SIDTableEvent, "4,BridgeGap,{0}", _ID); }
        }
        public string Tag {
            get { Load(); return _Tag; } 
            set { DMS.Exec("UPDATE Materials SET Tag='{0}' WHERE ID={1}",SqlLiteral(value),_ID);
                _Tag = value;
                DMS.FireEvent(SIDTableEvent, "4,Tag,{0}", _ID); }
        }

        //---------------cache--------
        public static bool IsCacheDirty = false;
        /// <summary>
        /// Stamped from DMS.TSNow each time All reloads from the table.
        /// </summary>
        public static int TSCacheUpdated = 0;
        /// <summary>
        /// Also serves as the lock object for the rebuild in All.
        /// </summary>
        static List<Material> all = new List<Material>();
        static Dictionary<int, Material> byid = new Dictionary<int, Material>();
        /// <summary>
        /// Lookups ignore case: "steel" and "STEEL" reach the same entry.
        /// </summary>
        static Dictionary<string, Material> byname = new Dictionary<string, Material>(StringComparer.OrdinalIgnoreCase);

        static Material()
        {
            // A static constructor runs before the first use of any static member. Every table
            // event from this class, such as create, rename or delete, then marks the cache for
            // rebuild.
            TableChanged += (sid, args) => { IsCacheDirty = true; };
        }

        /// <summary>
        /// Find a cached Material by its ID.
        /// </summary>
        /// <param name="id"></param>
        /// <returns>The Material or null.</returns>
        public static Material ByID(short id)
        {
            Material mat = null;
            // Reading All first makes sure the dictionaries are filled or refreshed. An ID of zero
            // or less returns null without touching the cache.
            if (id > 0 && All.Count > 0) lock (all) byid.TryGetValue(id, out mat);
            return mat;
        }

        /// <summary>
        /// Find a cached Material by its Name (case insensitive).
        /// </summary>
        /// <param name="name"></param>
        /// <returns>The Material or null.</returns>
        public static Material ByName(string name)
        {
            Material mat = null;
            // Example: "steel" returns the material cached as "Steel". A null or empty name
            // returns null.
            if (!string.IsNullOrEmpty(name) && All.Count > 0) lock (all) byname.TryGetValue(name, out mat);
            return mat;
        }

        /// <summary>
        /// All Materials, loaded from the database when the cache is empty or dirty.
        /// </summary>
        public static List<Material> All {
            get {
                lock (all) {
                    if (IsCacheDirty) {
                        all.Clear();
                        IsCacheDirty = false;
                    }
                    // If the table has no rows the list stays empty, so every call runs the query
                    // again.
                    if (all.Count == 0) {
                        byid.Clear();
                        byname.Clear();
                        DataTable dt = DMS.Query("SELECT Materials.ID,Name,MaterialType,Thickness,UnitCost,BridgeGap,Tag FROM Materials");
                        foreach (DataRow dr in dt.Rows) {
                            Material mat = new Material();
                            mat.LoadFrom(dr);
                            // The row held every column, so the object is marked loaded and its
                            // getters make no queries.
                            mat._loaded = true;
                            all.Add(mat);
                            byid.Add(mat._ID, mat);
                            // When two rows' names differ only by case, the first row keeps the
                            // name entry.
                            if (!byname.ContainsKey(mat._Name)) byname.Add(mat._Name, mat);
                        }
                        dt.Dispose();
                        TSCacheUpdated = DMS.TSNow;
                    }
                }
                // Returns the cache list itself, not a copy. A later rebuild clears and refills
                // this same list.
                return all;
            }
        }

        /// <summary>
        /// Public cache for Type. It is filled on first access and not refreshed if MaterialType
        /// changes in the table.
        /// </summary>
        public MaterialType _MType = null;
        public string DisplayName { get { 
            // Only the first two comma segments count. A name without a comma is returned
            // unchanged.
            string[] a = Name.Split(new char[] { ',' });
            if (a.Length == 1) return Name;
            // The suffix has to equal the thickness rounded to three places. Example: Name
            // "Steel,0.06" with Thickness 0.0598 rounds to 0.06 and matches; "Steel,1/16" does not
            // match and is returned as is.
            if (a[1]!=Math.Round(Thickness,3).ToString()) return Name;
            // Example: "Steel,0.125" becomes "Steel," followed by UnitSystem.ToThicknessUnit2 of
            // 0.125. Any third segment is dropped.
            return string.Format("{0},{1}", a[0], UnitSystem.ToThicknessUnit2(Thickness));
        } }
        public MaterialType Type { get { if (_MType == null) _MType = MEnt.MaterialTypes[this.MaterialType]; return _MType; } }	
        /// <summary>
        /// Objects with the same ID are equal even when they come from different cache rebuilds.
        /// </summary>
        public bool Equals(Material other) { return (other!=null && this.ID==other.ID); }
        public override bool Equals(object obj) { return Equals(obj as Material); }
        public override int GetHashCode() { return this.ID.GetHashCode(); }
        public override string ToString() { return this.DisplayName; }


        /// <summary>
        /// Inquire for existing materials that match this name and thickness.
        /// </summary>
        /// <param name="name">Name of the material</param>
        /// <param name="thick">Thickness (in CAM Units, IN not mm)</param>
        /// <returns>An exsting material or null.</returns>
        public static Material ByNameAndThickness(string name, double thick, bool iReturnClosestThicknessMatch = false)
        {
            // Convenience overload that discards the resolved material type.
            MaterialType mtype=null;
            return ByNameAndThickness(name, thick, out mtype, iReturnClosestThicknessMatch );
        }
        /// <summary>
        /// Inquire for existing materials that match this name and thickness.
        /// </summary>
        /// <param name="name">Name of the material</param>
        /// <param name="thick">Thickness (in CAM Units, IN not mm)</param>
        /// <param name="mtype">If nonnull set to the material type.</param>
        /// <returns>An exsting material or null.</returns>
        public static Material ByNameAndThickness(string name, double thick, out MaterialType mtype, bool iReturnClosestThicknessMatch = false)
        {
            // name is looked up as a material type name, not as a Material.Name.
            mtype = MEnt.MaterialTypes[name];
            if (mtype==null) return null;
            // The IDs come straight from the table. Each one is resolved through MEnt.Materials
            // and passed through NoNull before thickness matching.
            var mids=DMS.QueryCol<Int16>("SELECT ID FROM Materials WHERE MaterialType = '{0}'",mtype.MCAMID);
            List<Material> mats=mids.Select(x => MEnt.Materials[x]).NoNull().ToList();
            return FindMatchingThickness(mats,thick,iReturnClosestThicknessMatch );
        }

        /// <summary>
        /// Inquire for existing materials that match this material type and thickness.
        /// </summary>
        /// <param name="mcamid">MCAMID of the material type.</param>
        /// <param name="thick">Thickness (in CAM Units, IN not mm)</param>
        /// <returns>An exsting material or null.</returns>
        public static Material ByMCAMIDAndThickness(short mcamid, double thick, bool iReturnClosestThicknessMatch = false)
        {
            MaterialType mtype=null;
            return ByMCAMIDAndThickness(mcamid, thick, out mtype, iReturnClosestThicknessMatch );
        }
        /// <summary>
        /// Inquire for existing materials that match this material type and thickness.
        /// </summary>
        /// <param name="mcamid">MCAMID of the material type.</param>
        /// <param name="thick">Thickness (in CAM Units, IN not mm)</param>
        /// <param name="mtype">If nonnull set to the material type.</param>
        /// <returns>An exsting material or null.</returns>
        public static Material ByMCAMIDAndThickness(short mcamid, double thick, out MaterialType mtype, bool iReturnClosestThicknessMatch = false)
        {
            // Same flow as ByNameAndThickness, but the type is found by MCAMID.
            mtype = NorleFen.MaterialType.ByID(mcamid);
            if (mtype==null) return null;
            var mids=DMS.QueryCol<Int16>("SELECT ID FROM Materials WHERE MaterialType = '{0}'",mtype.MCAMID);
            List<Material> mats=mids.Select(x => MEnt.Materials[x]).NoNull().ToList();
            return FindMatchingThickness(mats,thick,iReturnClosestThicknessMatch );
        }

        /// <summary>
        /// Finds the supplies Material who's thickness matches parameter thick. "Soft" matches are supported, see MEntExtensions.EqThick.
        /// </summary>
        /// <param name="mats">Test each of these materials for thickness match.</param>
        /// <param name="thick"></param>
        /// <param name="iReturnClosestThicknessMatch">Set true to return closest thickness match rather than null.</param>
        /// <returns>The material found.</returns>
        static Material FindMatchingThickness(List<Material> mats, double thick, bool iReturnClosestThicknessMatch = false)
        {
            // 9999 is a sentinel larger than any real difference, so the first material always
            // becomes the candidate. Because the comparison is strict, the earlier of two equal
            // differences wins.
            double bestdiff = 9999d;
            short best = 0;
            double diff;
            foreach(var m in mats) {
                diff=Math.Abs(m.Thickness-thick);
                if (diff<bestdiff) {
                    best = m.ID;
                    bestdiff = diff;
                    // An EqThick match against zero ends the search and returns that material
                    // whatever the flag says.
                    if (bestdiff.EqThick(0.0d)) return MEnt.Materials[best];
                }
            }
            // best stays 0 only when mats is empty, so an ID of 0 cannot be told apart from no
            // candidate.
            if (best==0) return null;
            // Example: thicknesses 0.120 and 0.135, asked 0.125. The differences are 0.005 and
            // 0.010, so the 0.120 material is returned with the flag and null without it.
            return (iReturnClosestThicknessMatch ? MEnt.Materials[best] : null);
        }

        /// <summary>
        /// Given materialtype and thickness find the exsting, or create a new Material.
        /// </summary>
        /// <param name="materialtype"></param>
        /// <param name="thickness"></param>
        /// <param name="name"></param>
        /// <param name="addsheets">If true populate all the sheets with the matching name</param>
        /// <returns></returns>
        public static Material AddMaterial(short materialtype, double thickness, string name = "", bool addsheets = false)
        {
            MaterialType mtype;
            double unitcost=0.0d;
            // Closest matching is on, so mat is the nearest material of this type or null if the
            // type has none.
            Material mat = ByMCAMIDAndThickness(materialtype,thickness,out mtype, true);
            // Thrown before any insert, so a missing type leaves the table untouched.
            if (mtype==null) throw new MaterialTypeMissingException(materialtype);
            if (mat != null) { // it exists, use it, it already has bend sheets
                // A soft thickness match returns the existing row without inserting anything.
                if (thickness.EqThick(mat.Thickness)) return mat;
                // A near but unequal material passes its unit cost on to the new one.
                unitcost=mat.UnitCost;
            }
            if (name=="") {
                name = mtype.MCAMName;
                // Example: type MCAMName "Steel", nearest existing 0.120, requested 0.125. The new
                // material is "Steel,0.125". When the type has no materials yet the name is just
                // "Steel".
                if (mat!=null) name=string.Format("{0},{1}",name,Math.Round(thickness,3));
            }
            // BridgeGap is always 0 here. The public constructor inserts the row and raises the
            // table event.
            mat=new Material(name,mtype.MCAMID,thickness,unitcost,0d);
            if (addsheets) mat.AddSTDSheets();
            return mat;
        }
        /// <summary>
        /// Stocks, with quantity 0, each sheet size that other materials of this type have and this
        /// one has not.
        /// </summary>
        public void AddSTDSheets()
        {
            var sheets = Sheet.All.ToList();
            var mine = sheets.Where(x => x.MaterialID == ID).Select(x => new { x.Width, x.Height }).ToList();
            var sizes = sheets.Where(x => x.MaterialID != ID && MEnt.Materials[x.MaterialID]?.MaterialType == MaterialType)
                .Select(x => new { x.Width, x.Height }).Distinct().Where(x => !mine.Contains(x)).ToList();
            foreach (var size in sizes) new Sheet(ID, size.Width, size.Height, 0);
        }

        /// <summary>
        /// Applies the SheetAdded transition to the parts of this material that are waiting for a sheet.
        /// </summary>
        /// <param name="idMat">ID of the material whose sheets were added.</param>
        public static void OnSheetsAdded(Int16 idMat)
        {
            // Placeholders are matched by index, so {1} takes idMat and {0} takes S.SheetMissing.
            List<int> ids=DMS.QueryCol<int>(
@"SELECT MCAMParts.ID FROM MCAMParts,Documents 
WHERE Documents.ID = MCAMParts.ID AND MaterialID = {1} AND StateID={0}",S.SheetMissing,idMat);
            // With no waiting parts no transition is applied.
            if (ids.Count>0) {
                DMS.ApplyTransition(new BatchTransitionArgs(ids,T.SheetAdded));
            }
        }

        /// <summary>
        /// Change the passed in name so that it is value by MEnt.Materials() when the CAM system name/thickness parameters are applied.
        /// </summary>
        /// <param name="strName"></param>
        /// <returns></returns>
        public static string ToDisplayName( string strName ) {
            strName = strName?.Trim();
            // Null or blank input returns an empty string.
            if (string.IsNullOrEmpty(strName)) return "";
            string[] a = strName.Split(new char[] { ',' });
            // Without a comma the trimmed text is returned as is.
            if (a.Length<2) return strName;
            double x=0.0d;
            // An unparsable thickness leaves x at 0.
            double.TryParse(a[1],out x);
            // Example: " Steel,0.12500 " becomes "Steel,0.125", and "Steel,abc" becomes "Steel,0".
            // Segments after the second are dropped.
            return string.Format("{0},{1}",a[0],Math.Round(x,3));
        }

        public static Material Get(object value, UnitSystem.Unit unit) {
            // Accepts a string, a Material, or anything else that casts to an Int16 ID.
            if (value == null) return null;
            Material mat = null;
            if (value is string) {
                string s = (string)value;
                string[] a;
                a = s.Split(new char[] { ',' });
                short i = 0;
                // Split always returns at least one element, so this branch handles text without a
                // comma.
                if (a.Length<2) {
                    i=0;
                    // Numeric text is tried first as an ID, and then the whole string is tried as
                    // a name through MEnt.Materials.
                    if (a.Length==1 && short.TryParse(a[0],out i)) {
                        mat = MEnt.Materials[i];
                        if (mat!=null) return mat;
                    }
                    mat = MEnt.Materials[s];
                    if (mat!=null) return mat;
                    return null;
                }
                double d=0.0;
                // If the thickness does not parse, mat stays null.
                if (mat==null && double.TryParse(a[1],out d)) {
                    // The conversion is applied only for English units, before the type and
                    // thickness lookup.
                    if (unit == UnitSystem.Unit.English) d=d.ToLength();
					mat = Material.ByNameAndThickness(a[0],d,true);
					// The nearest match is kept only when EqThick accepts it against the requested
					// thickness. Otherwise the result is null rather than a different gauge.
					if (mat!=null && !mat.Thickness.EqThick((float)d)) mat=null;
				}
            }
            else if (value is Material) mat = (Material)value;
            else {
                // Any other value is cast to Int16 and looked up as an ID.
                Int16 i = value.Cast<Int16>();
                mat = MEnt.Materials[i];
            }
            return mat;
        }
    }
}
