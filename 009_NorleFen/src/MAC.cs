/*
 * Maps rows of the MACs table to objects that load lazily by ID and write each setter's value
 * straight back to the database, then fire a Table.MAC event. A static list caches every MAC. It
 * is built from Machine.All, BendMachine.All and any other MACs rows whose ProfileID is neither of
 * those two profiles. The static constructor subscribes to the table event, so any change marks
 * this list, and the Machine and BendMachine caches, dirty until the next GetAll call. Filter
 * turns a text selector into a set of MACs drawn from that list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Atom;
using DMSLib;

namespace NorleFen
{
    public class MAC : IEquatable<MAC>, IMachine
    {
        public const String PROFILE = "MAC";
        /// <summary>
        /// Raised by MAC_TableChanged. GetAll clears the cached list and resets this flag while
        /// holding _dirtycheck.
        /// </summary>
        private static bool siMACsDirty;
        /// <summary>
        /// Guards siMACsDirty together with the Machine and BendMachine dirty flags, so one table
        /// event marks all three in one step.
        /// </summary>
        private static Object _dirtycheck;
        private static List<MAC> sAll;
        /// <summary>
        /// Zero means the event ID has not been resolved yet; SIDTableEvent fills it on first use.
        /// </summary>
        private static Int32 sidTableEvent;
        #region In-Memory Database
        protected Int16 _ID;
        protected String _Name;
        protected Int16 _ProfileID;
        protected Int16 _ProcessID;
        protected Int32 _MCAMID;
        protected Single _RunningCost;
        protected Boolean _Active;
        /// <summary>
        /// Getters call Load, which queries the row only while this is false.
        /// </summary>
        protected Boolean _loaded;
        private static Dictionary<String, MAC> byname;
        #endregion
        #region IEquatable<MAC> Members

        /// <summary>
        /// Equality and hashing use only the ID. Two instances read separately for the same row
        /// therefore match, which lets Filter's HashSet remove or skip them.
        /// </summary>
        public Boolean Equals(MAC other)
        {
            return other != null && other.ID.Equals(ID);
        }
        public override bool Equals(object obj) { return Equals(obj as MAC); }
        public override int GetHashCode() { return ID.GetHashCode(); }

        #endregion
        #region IMachine members
        public String Fullname { get { return Name; } }
        public static List<MAC> GetAll()
        {
            List<Int16> idsMAC;
            // The dirty check and the rebuild both run under the sAll lock, so concurrent callers
            // never see the list half filled.
            lock (sAll)
            {
                lock (_dirtycheck) if (siMACsDirty) { sAll.Clear(); siMACsDirty = false; }
                if (sAll.Count == 0)
                {
                    Machine.All.ForEach(x => sAll.Add(x));
                    BendMachine.All.ForEach(x => sAll.Add(x));
                    if ((idsMAC = DMS.QueryCol<Int16>("SELECT ID FROM MACs WHERE ProfileID NOT IN ({0},{1})", P.BendMachine, P.Machine)) != null && idsMAC.Count > 0)
                        idsMAC.Select(x => MEnt.MACs[x]).ForEach(y => sAll.Add(y));
                }
                // Returns a copy, so callers may change their list without touching the cache.
                return new List<MAC>(sAll);
            }
        }
        #endregion
        #region MAC members
        static MAC()
        {
            siMACsDirty = false;
            _dirtycheck = new Object();
            sAll = new List<MAC>();
            byname = new Dictionary<String, MAC>(StringComparer.OrdinalIgnoreCase);
            TableChanged += new DMSEventHandler(MAC_TableChanged);
        }

        /// <summary>
        /// Any Table.MAC event, whatever its data, invalidates all three caches.
        /// </summary>
        private static void MAC_TableChanged(Int32 idEvent, string data)
        {
            lock (_dirtycheck)
            {
                siMACsDirty = true;
                Machine.IsCacheDirty = true;
                BendMachine.IsCacheDirty = true;
            }
        }

        /// <summary>
        /// Example: "laser, 5 exclude punch" splits into "laser, 5 " and " punch". The first part
        /// adds every laser-capable Machine plus the MAC with ID or MCAMID 5. The second part then
        /// removes machines whose Tech is exactly 2. A null strMacs throws NullReferenceException
        /// at ToLower.
        /// </summary>
        public static IEnumerable<MAC> Filter(string strMacs, IEnumerable<MAC> list = null)
        {
            if (list == null)
                list = GetAll();

            HashSet<MAC> machines = new HashSet<MAC>();
            // Lowercasing makes the keywords match in any case; name prefixes are compared
            // ignoring case anyway.
            strMacs = strMacs.ToLower().Trim();
            if (strMacs.StartsWith("exclude"))
                strMacs = "all " + strMacs;
            string[] items = strMacs.Split(new string[] { "exclude" }, StringSplitOptions.RemoveEmptyEntries);
            for (int j = 0; j < items.Length; j++)
            {
                // Only the segment before the first "exclude" adds; every later segment removes.
                Boolean iAdd = j == 0;
                foreach (string str0 in items[j].Split(',', ';'))
                {
                    string str = str0.Trim();
                    switch (str)
                    {
                        case "all":
                            // "all" after an "exclude" does nothing.
                            if (iAdd)
                                list.ForEach(x => machines.Add(x));//add all machines
                            break;
                        case "laser":
                            // When adding, any Tech with bit 1 set counts, so Tech 1 and 3 both
                            // match. When excluding, only Tech == 1 is removed, so hybrids survive
                            // "exclude laser".
                            list.OfType<Machine>().Where(x => iAdd ? (x.Tech & 1) > 0 : x.Tech == 1).ForEach(x => { if (iAdd) machines.Add(x); else machines.Remove(x); });
                            break;
                        case "punch":
                            list.OfType<Machine>().Where(x => iAdd ? (x.Tech & 2) > 0 : x.Tech == 2).ForEach(x => { if (iAdd) machines.Add(x); else machines.Remove(x); });
                            break;
                        case "combo":
                        case "combi":
                        case "hybrid":
                            // Only Tech 3 matches, whether adding or excluding.
                            list.OfType<Machine>().Where(x => x.Tech == 3).ForEach(x => { if (iAdd) machines.Add(x); else machines.Remove(x); });
                            break;
                        default:
                            if (str.Length == 0) break;//safe guard
                            MAC mac = null;
                            Int16 idMac;
                            // A number matches either ID or MCAMID, and the first entry in list
                            // wins. Text matches the first name it prefixes. An entry that matches
                            // nothing is skipped without error.
                            if (Int16.TryParse(str, out idMac))
                                mac = list.FirstOrDefault(x => x.ID == idMac || x.MCAMID == idMac);
                            else mac = list.FirstOrDefault(x => x.Name.StartsWith(str, StringComparison.OrdinalIgnoreCase));
                            if (mac != null)
                                if (iAdd)
                                    machines.Add(mac);
                                else machines.Remove(mac);
                            break;
                    }
                }
            }
            return machines;
        }
        #region //constructor
        protected MAC() { }
        public virtual void LoadFrom(DataRow dr)
        {
            // The column order must match the SELECT in Load. Unboxing needs the exact stored
            // type, so RunningCost is unboxed as Double before narrowing to Single; any other
            // column type throws InvalidCastException.
            _ID = (Int16)dr[0]; _Name = (String)dr[1]; _ProfileID = (Int16)dr[2]; _ProcessID = (Int16)dr[3]; _MCAMID = (Int32)dr[4]; _RunningCost = (Single)(Double)dr[5]; _Active = (Boolean)dr[6];
        }
        public virtual void LoadFrom(List<Object> dr)
        {
            _ID = (Int16)dr[0]; _Name = (String)dr[1]; _ProfileID = (Int16)dr[2]; _ProcessID = (Int16)dr[3]; _MCAMID = (Int32)dr[4]; _RunningCost = (Single)(Double)dr[5]; _Active = (Boolean)dr[6];
        }
        private MAC(Int16 id) { _ID = id; }
        /// <summary>
        /// On a missing row it returns false and leaves the fields at their defaults. _loaded stays
        /// false, so the next getter queries again.
        /// </summary>
        public virtual Boolean Load()
        {
            if (_loaded) return true;
            List<Object> dr = DMS.QueryRowLite("SELECT MACs.ID,Name,ProfileID,ProcessID,MCAMID,RunningCost,Active FROM MACs WHERE MACs.ID={0}", _ID);
            if (dr == null) return false;
            LoadFrom(dr);
            _loaded = true;
            return true;
        }
        public MAC(String name, Int32 profileid, Int32 processid, Int32 mcamid = 0, Double runningcost = 0, Boolean active = true)
        {
            _Name = name; _ProfileID = (Int16)profileid; _ProcessID = (Int16)processid; _MCAMID = mcamid; _RunningCost = (Single)runningcost; _Active = active;
            // The new row's ID comes back from ExecInsert and is narrowed to Int16. Text is passed
            // through EscapeSql because the values are formatted into the SQL.
            _ID = (Int16)DMS.ExecInsert("INSERT INTO MACs (Name,ProfileID,ProcessID,MCAMID,RunningCost,Active) VALUES ('{0}','{1}','{2}','{3}','{4}','{5}')", EscapeSql(_Name), _ProfileID, _ProcessID, _MCAMID, _RunningCost, _Active);
            // This event reaches MAC_TableChanged, which marks the caches dirty.
            DMS.FireEvent(SIDTableEvent, "1,{0}", _ID);
            // Add throws ArgumentException if the name is already present, compared ignoring case.
            if (byname.Count > 0) byname.Add(_Name, this);
        }
        #endregion
        #region //data fields
        public static event DMSEventHandler TableChanged
        {
            add { DMS.Signup(SIDTableEvent, null, value); }
            remove { DMS.Unsignup(SIDTableEvent, null, value); }
        }
        /// <summary>
        /// The event ID is looked up once, then reused.
        /// </summary>
        public static Int32 SIDTableEvent { get { if (sidTableEvent == 0) sidTableEvent = DMS.EventID("Table.MAC"); return sidTableEvent; } }

        public Int16 ID { get { return _ID; } }
        /// <summary>
        /// Each setter writes the database first, then the field, then fires
        /// "4,&lt;column&gt;,&lt;id&gt;". Setters do not call Load, so other fields may still be
        /// unloaded.
        /// </summary>
        public String Name { get { Load(); return _Name; } set { DMS.Exec("UPDATE MACs SET Name='{0}' WHERE ID={1}", EscapeSql(value), _ID); _Name = value; DMS.FireEvent(SIDTableEvent, "4,Name,{0}", _ID); } }
        public Int16 ProfileID { get { Load(); return _ProfileID; } }
        public Int16 ProcessID { get { Load(); return _ProcessID; } }
        public Int32 MCAMID { get { Load(); return _MCAMID; } set { DMS.Exec("UPDATE MACs SET MCAMID='{0}' WHERE ID={1}", value, _ID); _MCAMID = value; DMS.FireEvent(SIDTableEvent, "4,MCAMID,{0}", _ID); } }
        public Single RunningCost { get { Load(); return _RunningCost; } set { DMS.Exec("UPDATE MACs SET RunningCost='{0}' WHERE ID={1}", value, _ID); _RunningCost = value; DMS.FireEvent(SIDTableEvent, "4,RunningCost,{0}", _ID); } }
        public Boolean Active { get { Load(); return _Active; } set { DMS.Exec("UPDATE MACs SET Active='{0}' WHERE ID={1}", value, _ID); _Active = value; DMS.FireEvent(SIDTableEvent, "4,Active,{0}", _ID); } }
        /// <summary>
        /// Queries the database on every call instead of using the cache, and returns null when no
        /// row exists. _loaded stays false, so the first getter on the result runs Load and reads
        /// the row again.
        /// </summary>
        public static MAC ByID(Int16 id)
        {
            MAC machine = null;
            List<Object> dr = DMS.QueryRowLite("SELECT MACs.ID,Name,ProfileID,ProcessID,MCAMID,RunningCost,Active FROM MACs WHERE MACs.ID={0}", id);
            if (dr != null)
            {
                machine = new MAC();
                machine.LoadFrom(dr);
            }
            return machine;
        }
        public static MAC ByName(String name)
        {
            MAC machine = null;
            List<Object> dr = DMS.QueryRowLite("SELECT MACs.ID,Name,ProfileID,ProcessID,MCAMID,RunningCost,Active FROM MACs WHERE Name='{0}'", EscapeSql(name));
            if (dr != null)
            {
                machine = new MAC();
                machine.LoadFrom(dr);
            }
            return machine;
        }
        /// <summary>
        /// Doubles each single quote so the value stays inside its quoted literal: O'Neil becomes
        /// O''Neil.
        /// </summary>
        private static String EscapeSql(String value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
        #endregion
        #endregion
    }
}
