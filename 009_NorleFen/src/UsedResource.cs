/*
 * Wraps a UsedResources row that records a resource used by a document at a station, with an angle
 * and a unit count. The constructor narrows its arguments to the stored types, inserts the row and
 * keeps the returned ID. ByID reads a full row, and getters call Load, which queries by _ID until
 * _loaded is set.
 */
using System.Data;
using System.Collections.Generic;
using DMSLib;

namespace NorleFen
{
    public class UsedResource
    {
        // Profile
        public const string PROFILE = "UsedResource";

        // Fields
        protected int _ID;
        protected int _DocID;
        protected short _ResourceID;
        protected short _StnID;
        protected float _Angle;
        protected int _Units;
        protected bool _loaded;
        
        #region Constructors

        protected UsedResource() { }

        public virtual void LoadFrom(DataRow dr)
        {
            _ID = (int)dr[0];
            _DocID = (int)dr[1];
            _ResourceID = (short)dr[2];
            _StnID = (short)dr[3];
            // The column arrives as a boxed double, so it is unboxed as double first and then
            // narrowed; unboxing straight to float would throw. Precision beyond float is lost.
            _Angle = (float)(double)dr[4];
            _Units = (int)dr[5];
        }

        public virtual void LoadFrom(List<object> dr)
        {
            _ID = (int)dr[0];
            _DocID = (int)dr[1];
            _ResourceID = (short)dr[2];
            _StnID = (short)dr[3];
            _Angle = (float)(double)dr[4];
            _Units = (int)dr[5];
        }

        private UsedResource(int id)
        {
            _ID = id;
        }

        public virtual bool Load()
        {
            if (_loaded) return true;
            
            List<object> dr = DMS.QueryRowLite("SELECT UsedResources.ID,DocID,ResourceID,StnID,Angle,Units FROM UsedResources WHERE UsedResources.ID={0}", _ID);
            if (dr == null) return false;
            LoadFrom(dr);
            _loaded = true;
            return true;
        }

        /// <summary>
        /// IDs are narrowed with unchecked casts, so a resourceid of 40000 becomes -25536.
        /// </summary>
        public UsedResource(int docid, int resourceid, int stnid, double angle, int units=0)
        {
            _DocID = docid;
            _ResourceID = (short)resourceid;
_StnID = (short)stnid;
_Angle = (float)angle;
_Units = units;
            // The narrowed values, not the arguments, are what get written to the row.
            _ID = DMS.ExecInsert("INSERT INTO UsedResources (DocID,ResourceID,StnID,Angle,Units) VALUES ('{0}','{1}','{2}','{3}','{4}')", _DocID,_ResourceID,_StnID,_Angle,_Units);
        }

        #endregion

        #region Properties
        
        // Get the record's unique ID
        public int ID { get { return _ID; } }

        public int DocID { get { Load(); return _DocID; } }

public short ResourceID { get { Load(); return _ResourceID; } }

public short StnID { get { Load(); return _StnID; } }

public float Angle { get { Load(); return _Angle; } }

public int Units { get { Load(); return _Units; } }
        #endregion

        // Get a specific object
        public static UsedResource ByID(int id)
        {
            UsedResource c = null;
            // Returns null when no row has this ID. The object is not marked loaded, so later
            // getters query the row again.
            List<object> dr = DMS.QueryRowLite("SELECT UsedResources.ID,DocID,ResourceID,StnID,Angle,Units FROM UsedResources WHERE UsedResources.ID={0}", id);
            if (dr != null)
            {
                c = new UsedResource();
                c.LoadFrom(dr);
            }
            return c;
        }
    } // EO UsedResource
}
