/*
 * Bend-machine subtype of MAC, stored as a MACs row plus a BendMachines row with the same ID. A
 * process-wide cache keeps three views: a list, a dictionary by ID and a case-insensitive
 * dictionary by name, all guarded by locking the list. All fills the cache from one joined query
 * when it is empty, and first empties it when IsCacheDirty has been set by the table-changed
 * handler registered in the static constructor. ByID and ByName go through All, so every lookup
 * first makes sure the cache is loaded.
 */
using System;
using System.Data;
using System.Collections.Generic;
using DMSLib;

namespace NorleFen
{
    public class BendMachine : MAC
    {
        // Profile
        public const string PROFILE = "BendMachine";
        /// <summary>
        /// A value of 0 means the event ID has not been fetched yet; SIDTableEvent fills it in on
        /// first use.
        /// </summary>
        private static int sidTableEvent;

        public static event DMSLib.DMSEventHandler TableChanged
        {
            add { DMS.Signup(SIDTableEvent, null, value); }
            remove { DMS.Unsignup(SIDTableEvent, null, value); }
        }

        /// <summary>
        /// Set by the table-changed handler, then read and cleared by All under the cache lock.
        /// </summary>
        public static bool IsCacheDirty = false;

        // When was the cache last updated (tick count)
        public static int TSCacheUpdated = 0;

        private static List<BendMachine> all = new List<BendMachine>();

        private static Dictionary<int, BendMachine> byid = new Dictionary<int, BendMachine>();

        private static Dictionary<string, BendMachine> byname = new Dictionary<string, BendMachine>(StringComparer.OrdinalIgnoreCase);

        private static DMSEventHandler ik;

        /// <summary>
        /// Runs once, the first time the type is used, so any change to the table from then on
        /// marks the cache for reload.
        /// </summary>
        static BendMachine()
        {
            // Handle changes to the database table for the cache
            TableChanged += new DMSLib.DMSEventHandler
            (
                (aid, eventarg) =>
                {
                    IsCacheDirty = true;
                }
            );
        }
        protected BendMachine() { }

        public override void LoadFrom(DataRow dr)
        {
                base.LoadFrom(dr);
        }

        public override void LoadFrom(List<object> dr)
        {
                base.LoadFrom(dr);
        }

        private BendMachine(short id)
        {
                _ID = id;
        }

        public override bool Load()
        {
                if (_loaded) return true;
              
                // The column order matches what MAC.LoadFrom expects, because this class adds no
                // columns of its own.
                List<object> dr = DMS.QueryRowLite("SELECT MACs.ID,Name,ProfileID,ProcessID,MCAMID,RunningCost,Active FROM MACs JOIN BendMachines ON MACs.ID=BendMachines.ID WHERE MACs.ID={0}", _ID);
                if (dr == null) return false;
                 LoadFrom(dr);
                _loaded = true;
                return true;
        } public BendMachine(string name, int mcamid=0, double runningcost=0, bool active=true) : base(name, P.BendMachine, A.Bending, mcamid, runningcost, active)
        {
            
            // The base constructor has already created the MACs row and set _ID, so the subtype
            // row reuses that ID.
            DMS.Exec("INSERT INTO BendMachines (ID) VALUES ('{0}')", _ID);
            
            DMS.FireEvent(SIDTableEvent, "1,{0}", _ID);

            // Update the cache if it exists
            lock (all)
            {
                // An empty cache is left alone, because the next All call queries the table and
                // picks up this row anyway.
                if (all.Count > 0)
                    all.Add(this);

                if (byid.Count > 0)
                    byid.Add(_ID, this);

                if (byname.Count > 0)
                    byname.Add(_Name, this);
            }
        }

        public static int SIDTableEvent
        {
            get
            {
                // The event name is resolved once and then reused.
                if (sidTableEvent == 0)
                    sidTableEvent = DMS.EventID("Table.BendMachine");
                return sidTableEvent;
            }
        }

        // Method to delete all records and clear the cache
        public static void DeleteAll()
        {
            // Only BendMachines rows are deleted. The caches are cleared so that a later All call
            // queries again.
            DMS.Exec("DELETE FROM BendMachines");
            
            all.Clear();
            byid.Clear();
            byname.Clear();

            DMS.FireEvent(SIDTableEvent, "2");
        }

        public static BendMachine ByID(short id)
        {
            BendMachine m = null;
            // Returns null for an ID of 0 or below, or when there are no bend machines. Reading
            // All.Count loads the cache if it is needed.
            if (id > 0 && All.Count > 0)
                lock (all) byid.TryGetValue(id, out m);
            return m;
        }

        public static BendMachine ByName(string name)
        {
            BendMachine m = null;
            // The name dictionary ignores case, so "press1" finds a machine named "Press1". A null
            // or empty name returns null.
            if (!String.IsNullOrEmpty(name) && All.Count > 0)
                lock (all) byname.TryGetValue(name, out m);
            return m;
        }

        // Version of All that doesn't require loading
        public static List<BendMachine> All
        {
            get
            {
                lock (all)
                {
                    // If the cache no longer applies, clear it
                    if (IsCacheDirty)
                    {
                        // Only the list is cleared here; the Count == 0 branch below then clears
                        // both dictionaries and refills all three.
                        all.Clear();
                        IsCacheDirty = false;
                    }

                    // If the cache is empty, perform a query
                    if (all.Count == 0)
                    {
                        // Also clear the other caches
                        byid.Clear();
                        byname.Clear();
                        
                        // Now load
                        var dt = DMS.Query("SELECT MACs.ID,Name,ProfileID,ProcessID,MCAMID,RunningCost,Active FROM MACs JOIN BendMachines ON MACs.ID=BendMachines.ID");
                        foreach (DataRow dr in dt.Rows)
                        {
                            // Rows are marked loaded so that their getters never query again.
                            // byname.Add throws if two machines have names that differ only in
                            // case.
                            BendMachine c = new BendMachine();
                            c.LoadFrom(dr);
                            c._loaded = true;
                            all.Add(c);
                            byid.Add(c._ID, c);
                            byname.Add(c._Name, c);
                        }
                        dt.Dispose();
                        BendMachine.TSCacheUpdated = DMS.TSNow;
                    }
                }
                // Returns the shared cache list itself, not a copy.
                return all;
            }
        }
    } // EO BendMachine
}
