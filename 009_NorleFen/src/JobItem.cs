/*
 * Wraps a JobItems row that ties an order line and a tooled part to a job, with a quantity to
 * nest. The constructor inserts the row and raises the table event, ByID reads a full row, and
 * getters call Load. QtyToNest and JobID each have two ways to change them. The property setters
 * overwrite the value unconditionally. SetQtyToNest and SetJobID update only if the stored value
 * still equals the expected old one, so a caller can tell whether someone else changed the row
 * first.
 */
using System.Data;
using System.Collections.Generic;
using DMSLib;

namespace NorleFen
{
    public class JobItem
    {
        // Profile
        public const string PROFILE = "JobItem";
        /// <summary>
        /// A value of 0 means the event ID has not been fetched yet; SIDTableEvent fills it in on
        /// first use.
        /// </summary>
        private static int sidTableEvent;

        // Fields
        protected int _ID;
        protected int _OrderLineID;
        protected int _TooledPartID;
        protected int _QtyToNest;
        protected int _JobID;
        protected bool _loaded;

        #region Constructors

        protected JobItem() { }

        /// <summary>
        /// Column positions are 0 ID, 1 OrderLineID, 2 TooledPartID, 3 QtyToNest, 4 JobID, which
        /// match both SELECTs in this class.
        /// </summary>
        public virtual void LoadFrom(DataRow dr)
        {
            _ID = (int)dr[0];
            _OrderLineID = (int)dr[1];
            _TooledPartID = (int)dr[2];
            _QtyToNest = (int)dr[3];
            _JobID = (int)dr[4];
        }

        public virtual void LoadFrom(List<object> dr)
        {
            _ID = (int)dr[0];
            _OrderLineID = (int)dr[1];
            _TooledPartID = (int)dr[2];
            _QtyToNest = (int)dr[3];
            _JobID = (int)dr[4];
        }

        private JobItem(int id)
        {
            _ID = id;
        }

        public virtual bool Load()
        {
            if (_loaded) return true;
            
            List<object> dr = DMS.QueryRowLite("SELECT JobItems.ID,OrderLineID,TooledPartID,QtyToNest,JobID FROM JobItems WHERE JobItems.ID={0}", _ID);
            if (dr == null) return false;
            LoadFrom(dr);
            _loaded = true;
            return true;
        }

        /// <summary>
        /// jobid defaults to 0, which is written to the row as '0'.
        /// </summary>
        public JobItem(int orderlineid, int tooledpartid, int qtytonest, int jobid=0)
        {
            _OrderLineID = orderlineid;
_TooledPartID = tooledpartid;
_QtyToNest = qtytonest;
_JobID = jobid;
            _ID = DMS.ExecInsert("INSERT INTO JobItems (OrderLineID,TooledPartID,QtyToNest,JobID) VALUES ('{0}','{1}','{2}','{3}')", _OrderLineID,_TooledPartID,_QtyToNest,_JobID);

            // Every change raises the same table event, with the new row's ID in its argument.
            DMS.FireEvent(SIDTableEvent, "1,{0}", _ID);
        }

        #endregion

        #region Table events

        public static event DMSLib.DMSEventHandler TableChanged
        {
            add { DMS.Signup(SIDTableEvent, null, value); }
            remove { DMS.Unsignup(SIDTableEvent, null, value); }
        }

        public static int SIDTableEvent
        {
            get
            {
                if (sidTableEvent == 0)
                    sidTableEvent = DMS.EventID("Table.JobItem");
                return sidTableEvent;
            }
        }
        #endregion

        #region Properties
        
        // Get the record's unique ID
        public int ID { get { return _ID; } }

        public int OrderLineID { get { Load(); return _OrderLineID; } }

public int TooledPartID { get { Load(); return _TooledPartID; } }

public int QtyToNest {
          get { Load(); return _QtyToNest; } 
          set
            {
                // There is no check of the current value; compare with SetQtyToNest below.
                DMS.Exec("UPDATE JobItems SET QtyToNest='{0}' WHERE ID={1}", value, _ID);
                _QtyToNest = value;
                DMS.FireEvent(SIDTableEvent, "4,QtyToNest,{0}", _ID);
            }
        }

        public bool SetQtyToNest(int oldval, int newval)
        {
            // The WHERE clause includes the old value. Example: with 5 stored, SetQtyToNest(5, 3)
            // updates one row, sets the field to 3, raises the event and returns true. With 4
            // stored, no row matches, n is 0, and the method returns false with the field and the
            // event untouched.
            int n = DMS.Exec("UPDATE JobItems SET QtyToNest='{0}' WHERE ID={1} AND QtyToNest='{2}'", newval, ID, oldval);

            if (n > 0)
            {
                _QtyToNest = newval;
                DMS.FireEvent(SIDTableEvent, "4,QtyToNest,{0}", _ID);
                return true;
            }
            else
                return false;
        }
public int JobID {
          get { Load(); return _JobID; } 
          set
            {
                DMS.Exec("UPDATE JobItems SET JobID='{0}' WHERE ID={1}", value, _ID);
                _JobID = value;
                DMS.FireEvent(SIDTableEvent, "4,JobID,{0}", _ID);
            }
        }

        public bool SetJobID(int oldval, int newval)
        {
            // This works like SetQtyToNest but on JobID; it returns true only if the stored JobID
            // still equals oldval.
            int n = DMS.Exec("UPDATE JobItems SET JobID='{0}' WHERE ID={1} AND JobID='{2}'", newval, ID, oldval);

            if (n > 0)
            {
                _JobID = newval;
                DMS.FireEvent(SIDTableEvent, "4,JobID,{0}", _ID);
                return true;
            }
            else
                return false;
        }
        #endregion

        // Get a specific object
        public static JobItem ByID(int id)
        {
            JobItem c = null;
            // Returns null when no row has this ID. The object is not marked loaded, so later
            // getters query the row again.
            List<object> dr = DMS.QueryRowLite("SELECT JobItems.ID,OrderLineID,TooledPartID,QtyToNest,JobID FROM JobItems WHERE JobItems.ID={0}", id);
            if (dr != null)
            {
                c = new JobItem();
                c.LoadFrom(dr);
            }
            return c;
        }
    } // EO JobItem
}
