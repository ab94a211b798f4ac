/*
 * Welding-machine subtype of MAC, with a WeldingMachines row that shares the MACs ID. The
 * constructor relies on the base constructor to create the MACs row and set _ID, then inserts the
 * subtype row. ByID checks that the row exists and returns an object holding only the ID, which
 * Load fills on first use. ByName always queries the joined tables instead of reading the byname
 * dictionary.
 */
using System;
using System.Data;
using System.Collections.Generic;
using DMSLib;

namespace NorleFen
{
    public class WeldingMachine : MAC
    {
        // Profile
        public const string PROFILE = "WeldingMachine";

        protected WeldingMachine()
        {
        }

        public override void LoadFrom(DataRow dr)
        {
                base.LoadFrom(dr);
        }

        public override void LoadFrom(List<object> dr)
        {
                base.LoadFrom(dr);
        }

        private WeldingMachine(short id)
        {
                _ID = id;
        }

        public override bool Load()
        {
                if (_loaded) return true;
              
                // The column order matches MAC.LoadFrom, since this class reads no extra columns.
                List<object> dr = DMS.QueryRowLite("SELECT MACs.ID,Name,ProfileID,ProcessID,MCAMID,RunningCost,Active FROM MACs JOIN WeldingMachines ON MACs.ID=WeldingMachines.ID WHERE MACs.ID={0}", _ID);
                if (dr == null) return false;
                 LoadFrom(dr);
                _loaded = true;
                return true;
        }

		public WeldingMachine(string name, int mcamid=0, double runningcost=0, bool active=true)
			: base(name, P.WeldingMachine, A.Welding, mcamid, runningcost, active)
		{
			// _ID was set by the base constructor, so both rows share it.
			DMS.Exec("INSERT INTO WeldingMachines (ID) VALUES ('{0}')", _ID);

            // Update the cache if it exists
            if (byname.Count > 0)
                byname.Add(_Name, this);

        }

        public static WeldingMachine ByID(short id)
        {
            // Returns null for ID 0 or when no WeldingMachines row has this ID.
            if (id == 0 || id != DMS.Query<short>("SELECT ID FROM WeldingMachines WHERE ID={0}", id))
                return null;
            WeldingMachine ret = new WeldingMachine(id);
            return ret;
        }

        #region Query functions with cache

        private static Dictionary<string, WeldingMachine> byname = new Dictionary<string, WeldingMachine>(StringComparer.OrdinalIgnoreCase);

        public static WeldingMachine ByName(string name)
        {
            WeldingMachine ret = null;

            // Not cached, so query
            string safename = (name == null) ? null : name.Replace("'", "''");
            List<object> dr = DMS.QueryRowLite("SELECT MACs.ID,Name,ProfileID,ProcessID,MCAMID,RunningCost,Active FROM MACs JOIN WeldingMachines ON MACs.ID=WeldingMachines.ID WHERE Name='{0}'", safename);
            if (dr != null)
            {
                // The object is built from the row but is not marked loaded, so its getters query
                // again by ID.
                ret = new WeldingMachine();
                ret.LoadFrom(dr);
            }

            return ret;
        }
        #endregion
    } // EO WeldingMachine
}
