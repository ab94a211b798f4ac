/*
 * Wraps one row of the AssemblyItems table, which links a parent ID to a child ID with a quantity.
 * Objects come from three places: the public constructor, which inserts a new row and keeps the ID
 * it returns; ByID or ByParentAndChild, which read a full row and fill the fields through
 * LoadFrom; and Load, which the property getters call so that a record is read by _ID only while
 * _loaded is false.
 */
using System.Data;
using System.Collections.Generic;
using DMSLib;

namespace NorleFen
{
    public class AssemblyItem
    {
        // Profile
        public const string PROFILE = "AssemblyItem";

        // Fields
        protected int _ID;
        protected int _ParentID;
        protected int _ChildID;
        protected int _Quantity;
        protected bool _loaded;

        #region Constructors

        protected AssemblyItem() { }

        /// <summary>
        /// Columns are read by position (0 ID, 1 ParentID, 2 ChildID, 3 Quantity), so every SELECT
        /// feeding this must list them in that order. A DBNull or differently typed value makes the
        /// unboxing cast throw.
        /// </summary>
        public virtual void LoadFrom(DataRow dr)
        {
            _ID = (int)dr[0];
            _ParentID = (int)dr[1];
            _ChildID = (int)dr[2];
            _Quantity = (int)dr[3];
        }

        public virtual void LoadFrom(List<object> dr)
        {
            _ID = (int)dr[0];
            _ParentID = (int)dr[1];
            _ChildID = (int)dr[2];
            _Quantity = (int)dr[3];
        }

        private AssemblyItem(int id)
        {
            _ID = id;
        }

        /// <summary>
        /// Once the row has been read, this returns true without querying again. If no row has _ID,
        /// it returns false and leaves the fields unchanged.
        /// </summary>
        public virtual bool Load()
        {
            if (_loaded) return true;
            
            List<object> dr = DMS.QueryRowLite("SELECT AssemblyItems.ID,ParentID,ChildID,Quantity FROM AssemblyItems WHERE AssemblyItems.ID={0}", _ID);
            if (dr == null) return false;
            LoadFrom(dr);
            _loaded = true;
            return true;
        }

        /// <summary>
        /// Quantity defaults to 1. _loaded stays false, so the first property read after the insert
        /// reads the row back from the table.
        /// </summary>
        public AssemblyItem(int parentid, int childid, int quantity=1)
        {
            _ParentID = parentid;
_ChildID = childid;
_Quantity = quantity;
            _ID = DMS.ExecInsert("INSERT INTO AssemblyItems (ParentID,ChildID,Quantity) VALUES ('{0}','{1}','{2}')", _ParentID,_ChildID,_Quantity);
        }

        // Look for an assembly item for specified parent+child
        public static AssemblyItem ByParentAndChild(int parentid, int childid)
        {
            // Returns null when no row matches this parent and child pair. The object it builds is
            // not marked loaded, so later getters query the row again by ID.
            List<object> dr = DMS.QueryRowLite("SELECT AssemblyItems.ID,ParentID,ChildID,Quantity FROM AssemblyItems WHERE ParentID='{0}' AND ChildID='{1}'", parentid, childid);
            AssemblyItem p = null;
            if (dr != null)
            {
                p = new AssemblyItem();
                p.LoadFrom(dr);
            }
            return p;
        }
        #endregion

        #region Properties
        // Get the record's unique ID
        public int ID { get { return _ID; } }

        /// <summary>
        /// The getter ignores Load's result, so for a missing row it returns whatever value is held
        /// in memory.
        /// </summary>
        public int ParentID { get { Load(); return _ParentID; } }

public int ChildID { get { Load(); return _ChildID; } }

public int Quantity { get { Load(); return _Quantity; } }
        #endregion

        // Get a specific object
        public static AssemblyItem ByID(int id)
        {
            AssemblyItem c = null;
            List<object> dr = DMS.QueryRowLite("SELECT AssemblyItems.ID,ParentID,ChildID,Quantity FROM AssemblyItems WHERE AssemblyItems.ID={0}", id);
            if (dr != null)
            {
                c = new AssemblyItem();
                c.LoadFrom(dr);
            }
            return c;
        }
    } // EO AssemblyItem
}
