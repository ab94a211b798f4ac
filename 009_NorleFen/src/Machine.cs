/*
 * Adds a second table, Machines, joined to MACs by ID, that holds the technology bits, sheet
 * limits, thickness range and CAM settings of cutting machines. A static list plus ID and name
 * dictionaries cache every joined row. All rebuilds them when the list is empty or IsCacheDirty is
 * set, and ByID and ByName read All first so the dictionaries are filled before any lookup.
 * IsCacheDirty is raised by this class's Table.Machine subscription and by MAC's Table.MAC
 * handler. Inserts and setters write through to the database and fire the Table.Machine event.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DMSLib;
using System.Data;
using Atom;

namespace NorleFen
{
    public class Machine : MAC
    {
        public const String PROFILE = "Machine";
        private static Int32 sidTableEvent;
        #region In-Memory Database
        /// <summary>
        /// Set by table-change handlers; All checks and clears it while holding the all lock.
        /// </summary>
        public static Boolean IsCacheDirty = false;
        /// <summary>
        /// Holds DMS.TSNow from the last rebuild of All.
        /// </summary>
        public static Int32 TSCacheUpdated = 0;
        //loaded upon callee
        protected Int16 _Tech;
        protected Single _XMax;
        protected Single _YMax;
        protected Single _ThkMax;
        protected Single _ThkMin;
        protected Int32? _ReportTemplate;
        protected String _CAMProp;
        protected Int32? _DefaultTurret;
        /// <summary>
        /// An empty list means "not loaded": All queries whenever the count is zero.
        /// </summary>
        private static List<Machine> all = new List<Machine>();
        private static Dictionary<Int32, Machine> byid = new Dictionary<Int32, Machine>();
        private static Dictionary<String, Machine> byname = new Dictionary<String, Machine>(StringComparer.OrdinalIgnoreCase);
        #endregion
        #region Machine members

        /// <summary>
        /// Tech 1 gives "Laser" and 2 gives "Punch"; every other value, including 0, gives
        /// "Hybrid".
        /// </summary>
        public String TechName { get { if (Tech == 1) return "Laser"; else if (Tech == 2) return "Punch"; return "Hybrid"; } }
        /// <summary>
        /// Tech is a bitmask: bit 1 is laser and bit 2 is punch, so Tech 3 reports both.
        /// </summary>
        public Boolean IsLaserMachine { get { return (Tech & 1) > 0; } }
        public Boolean IsPunchMachine { get { return (Tech & 2) > 0; } }
        public override String ToString()
        {
            return Name;
        }
        /// <summary>
        /// Example: "12|\"abc\";x|y;7;1|a|b" yields {12:"abc", 1:"a"}. "x|y" has no numeric key and
        /// "7" has no value, so both are skipped; parts after the second are ignored. A null string
        /// throws.
        /// </summary>
        public static Dictionary<Int16, String> ParseCAMProps(String strCAMProps)
        {
            Dictionary<Int16, String> ccProps = new Dictionary<Int16, String>();
            foreach (String camprop in strCAMProps.Split(';'))
            {
                var prop = camprop.Split('|');
                if (prop.Length < 2) continue;
                Int16 iProp = 0;
                if (!Int16.TryParse(prop[0], out iProp)) continue;
                // A later entry with the same key overwrites an earlier one. Spaces and double
                // quotes are trimmed only from the ends of the value.
                ccProps[iProp] = prop[1].Trim(' ', '\"');
            }
            return ccProps;
        }
        #region //constructor
        protected Machine() { }
        public override void LoadFrom(DataRow dr)
        {
            base.LoadFrom(dr);
            // Columns 7 to 14 follow MAC's seven base columns, in the order of the SELECTs in Load
            // and All.
            _Tech = (Int16)dr[7]; _XMax = (Single)(Double)dr[8]; _YMax = (Single)(Double)dr[9]; _ThkMax = (Single)(Double)dr[10]; _ThkMin = (Single)(Double)dr[11]; _ReportTemplate = dr[12].Cast<Int32?>(); _CAMProp = (String)dr[13]; _DefaultTurret = dr[14].Cast<Int32?>();
        }
        public override void LoadFrom(List<Object> dr)
        {
            base.LoadFrom(dr);
            _Tech = (Int16)dr[7]; _XMax = (Single)(Double)dr[8]; _YMax = (Single)(Double)dr[9]; _ThkMax = (Single)(Double)dr[10]; _ThkMin = (Single)(Double)dr[11]; _ReportTemplate = dr[12].Cast<Int32?>(); _CAMProp = (String)dr[13]; _DefaultTurret = dr[14].Cast<Int32?>();
        }
        private Machine(Int16 id) { _ID = id; }
        public override Boolean Load()
        {
            if (_loaded) return true;
            // The inner join returns a row only when both MACs and Machines hold this ID.
            List<Object> dr = DMS.QueryRowLite("SELECT MACs.ID,Name,ProfileID,ProcessID,MCAMID,RunningCost,Active,Tech,XMax,YMax,ThkMax,ThkMin,ReportTemplate,CAMProp,DefaultTurret FROM MACs JOIN Machines ON MACs.ID=Machines.ID WHERE MACs.ID={0}", _ID);
            if (dr == null) return false;
            LoadFrom(dr);
            _loaded = true;
            return true;
        }
        /// <summary>
        /// The base constructor inserts the MACs row first, which supplies the _ID used for the
        /// Machines row.
        /// </summary>
        public Machine(
            String name, Int32 tech, Double xmax, Double ymax, Int32 mcamid = 0, Double runningcost = 0, Boolean active = true, 
            Double thkmax = 10D, Double thkmin = 0, Int32? reporttemplate = null, String camprop = "", Int32? defaultturret = null)
            : base(name, P.Machine, A.Cutting, mcamid, runningcost, active) {
                _Tech = (Int16)tech; _XMax = (Single)xmax; _YMax = (Single)ymax; _ThkMax = (Single)thkmax; _ThkMin = (Single)thkmin; _ReportTemplate = reporttemplate; _CAMProp = camprop; _DefaultTurret = defaultturret;
                // Placeholders 6 and 8 are unquoted, because SqlNullable supplies either a quoted
                // number or a bare NULL.
                DMS.Exec("INSERT INTO Machines (ID,Tech,XMax,YMax,ThkMax,ThkMin,ReportTemplate,CAMProp,DefaultTurret) VALUES ('{0}','{1}','{2}','{3}','{4}','{5}',{6},'{7}',{8})",
                    _ID, _Tech, _XMax, _YMax, _ThkMax, _ThkMin, SqlNullable(_ReportTemplate), EscapeSql(_CAMProp), SqlNullable(_DefaultTurret));
                DMS.FireEvent(SIDTableEvent, "1,{0}", _ID);
                lock (all)
                {
                    // The caches are extended only when already filled. Adding to an empty list
                    // would make All treat the cache as loaded and return just this machine.
                    if (Machine.all.Count > 0) Machine.all.Add(this);
                    if (byid.Count > 0) byid.Add(_ID, this);
                    if (byname.Count > 0) byname.Add(_Name, this);
                }
            }
        #endregion
        #region //data fields
        public static event DMSEventHandler TableChanged
        {
            add { DMS.Signup(SIDTableEvent, null, value); }
            remove { DMS.Unsignup(SIDTableEvent, null, value); }
        }
        public static Int32 SIDTableEvent { get { if (sidTableEvent == 0)sidTableEvent = DMS.EventID("Table.Machine"); return sidTableEvent; } }
        /// <summary>
        /// Deletes only the Machines rows; the matching MACs rows remain. Event "2" reaches the
        /// static handler, which marks the cache dirty.
        /// </summary>
        public static void DeleteAll()
        {
            DMS.Exec("DELETE FROM Machines");
            all.Clear();
            byid.Clear();
            byname.Clear();
            DMS.FireEvent(SIDTableEvent, "2");
        }


        /// <summary>
        /// Like MAC's setters, each setter writes the Machines table, then the field, then fires
        /// "4,&lt;column&gt;,&lt;id&gt;".
        /// </summary>
        public Int16 Tech { get { Load(); return _Tech; } set { DMS.Exec("UPDATE Machines SET Tech='{0}' WHERE ID={1}", value, _ID); _Tech = value; DMS.FireEvent(SIDTableEvent, "4,Tech,{0}", _ID); } }
        public Single XMax { get { Load(); return _XMax; } set { DMS.Exec("UPDATE Machines SET XMax='{0}' WHERE ID={1}", value, _ID); _XMax = value; DMS.FireEvent(SIDTableEvent, "4,XMax,{0}", _ID); } }
        public Single YMax { get { Load(); return _YMax; } set { DMS.Exec("UPDATE Machines SET YMax='{0}' WHERE ID={1}", value, _ID); _YMax = value; DMS.FireEvent(SIDTableEvent, "4,YMax,{0}", _ID); } }
        public Single ThkMax { get { Load(); return _ThkMax; } set { DMS.Exec("UPDATE Machines SET ThkMax='{0}' WHERE ID={1}", value, _ID); _ThkMax = value; DMS.FireEvent(SIDTableEvent, "4,ThkMax,{0}", _ID); } }
        public Single ThkMin { get { Load(); return _ThkMin; } set { DMS.Exec("UPDATE Machines SET ThkMin='{0}' WHERE ID={1}", value, _ID); _ThkMin = value; DMS.FireEvent(SIDTableEvent, "4,ThkMin,{0}", _ID); } }
        public Int32? ReportTemplate { get { Load(); return _ReportTemplate; } set { DMS.Exec("UPDATE Machines SET ReportTemplate={0} WHERE ID={1}", SqlNullable(value), _ID); _ReportTemplate = value; DMS.FireEvent(SIDTableEvent, "4,ReportTemplate,{0}", _ID); } }
        public String CAMProp { get { Load(); return _CAMProp; } set { DMS.Exec("UPDATE Machines SET CAMProp='{0}' WHERE ID={1}", EscapeSql(value), _ID); _CAMProp = value; DMS.FireEvent(SIDTableEvent, "4,CAMProp,{0}", _ID); } }
        private static String EscapeSql(String value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
        private static String SqlNullable(Int32? value)
        {
            // 5 becomes "'5'" and null becomes "NULL".
            return value.HasValue ? "'" + value.Value + "'" : "NULL";
        }
        public Int32? DefaultTurret { get { Load(); return _DefaultTurret; } set { DMS.Exec("UPDATE Machines SET DefaultTurret={0} WHERE ID={1}", SqlNullable(value), _ID); _DefaultTurret = value; DMS.FireEvent(SIDTableEvent, "4,DefaultTurret,{0}", _ID); } }
        public static Machine ByID(Int16 id)
        {
            Machine machine = null;
            // All is read first so a stale or empty cache is rebuilt before byid is consulted.
            // Returns null when id is not positive or unknown.
            if (id > 0 && All.Count > 0)
                lock (all) byid.TryGetValue(id, out machine);
            return machine;
        }
        public static Machine ByName(String name)
        {
            Machine machine = null;
            if (!String.IsNullOrEmpty(name) && All.Count > 0)
                lock (all) byname.TryGetValue(name, out machine);
            return machine;
        }
        public static List<Machine> All
        {
            get
            {
                // One lock covers the clearing, the reload and the return, so readers of byid and
                // byname never see a partial rebuild.
                lock (all)
                {
                    if (IsCacheDirty)
                    {
                        all.Clear();
                        IsCacheDirty = false;
                    }
                    if (all.Count == 0)
                    {
                        // The dictionaries are cleared before refilling, so entries from an
                        // earlier load cannot linger.
                        byid.Clear();
                        byname.Clear();
                        DataTable dt = DMS.Query("SELECT MACs.ID,Name,ProfileID,ProcessID,MCAMID,RunningCost,Active,Tech,XMax,YMax,ThkMax,ThkMin,ReportTemplate,CAMProp,DefaultTurret FROM MACs JOIN Machines ON MACs.ID=Machines.ID");
                        foreach (DataRow dr in dt.Rows)
                        {
                            Machine machine = new Machine();
                            machine.LoadFrom(dr);
                            // Marks the instance loaded so its getters don't query the row again.
                            machine._loaded = true;
                            all.Add(machine);
                            byid.Add(machine._ID, machine);
                            // Add throws ArgumentException if two rows share a name ignoring case,
                            // or share an ID.
                            byname.Add(machine._Name, machine);
                        }
                        dt.Dispose();
                        Machine.TSCacheUpdated = DMS.TSNow;
                    }
                    // Returns the cached list itself, not a copy.
                    return all;
                }
            }
        }
        #endregion
        static Machine()
        {
            // Any Table.Machine event, from this process's inserts, setters or DeleteAll, forces
            // the next All to reload.
            TableChanged += (a, b) => { Machine.IsCacheDirty = true; };
        }
        #endregion
    }
}
