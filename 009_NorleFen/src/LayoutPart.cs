/*
 * Represents one row of the LayoutParts table, which ties a layout, an order line and a tooled
 * part to a rejected quantity and an in-layout quantity. An instance comes from ByID or
 * ByUniquePartInALayout, which fill it from one queried row, or from the public constructor, which
 * inserts a new row and keeps its ID. Getters call Load, which reads the row by _ID at most once
 * per instance. The quantity setters write straight to the row. PartName is fetched lazily through
 * the order line.
 */
using System.Collections.Generic;
using DMSLib;
using System.Data;

namespace NorleFen
{
    /// <summary>
    /// Holds parts per layout.
    /// </summary>
    public class LayoutPart
    {
        public const string PROFILE = "LayoutPart";

        protected int _ID = 0;
        protected int _LayoutID;
        protected int _OrderLineID;
        protected int _TooledPartID;
        protected int _QtyRejected;
        protected int _QtyInLyt;
        /// <summary>
        /// Only Load sets this. LoadFrom leaves it false, so objects from ByID or
        /// ByUniquePartInALayout run one more query on their first property read.
        /// </summary>
        protected bool _loaded = false;
        private string mPartName = "";
        public string PartName
        {
            get
            {
                // An empty cache means the name has not been looked up yet, so a part whose name
                // is empty is queried again on every read.
                if (mPartName.Length == 0)
                {
                    // Reading OrderLineID may trigger Load. The name comes from the Documents row
                    // whose ID equals the order line's MCAMPartID.
                    mPartName = DMS.Query<string>("SELECT Name FROM Documents,OrderLines WHERE OrderLines.MCAMPartID = Documents.ID AND OrderLines.ID = '{0}'", OrderLineID);
                }
                return mPartName;
            }
        }

        #region Constructors

        protected LayoutPart()
        {
        }

        /// <summary>
        /// Cells must be in the order ID, LayoutID, OrderLineID, TooledPartID, QtyRejected,
        /// QtyInLyt, matching the SELECTs here. Each cell is unboxed to int, so any other type
        /// throws InvalidCastException.
        /// </summary>
        public virtual void LoadFrom(DataRow dr)
        {
            _ID = (int)dr[0];
            _LayoutID = (int)dr[1];
            _OrderLineID = (int)dr[2];
            _TooledPartID = (int)dr[3];
            _QtyRejected = (int)dr[4];
            _QtyInLyt = (int)dr[5];
        }

        public virtual void LoadFrom(List<object> dr)
        {
            _ID = (int)dr[0];
            _LayoutID = (int)dr[1];
            _OrderLineID = (int)dr[2];
            _TooledPartID = (int)dr[3];
            _QtyRejected = (int)dr[4];
            _QtyInLyt = (int)dr[5];
        }

        private LayoutPart(int id)
        {
            _ID = id;
        }

        public virtual bool Load()
        {
            if (_loaded) return true;
            List<object> ldr = DMS.QueryRowLite("SELECT LayoutParts.ID,LayoutID,OrderLineID,TooledPartID,QtyRejected,QtyInLyt FROM LayoutParts WHERE LayoutParts.ID={0}",_ID);
            // When no row has _ID, this returns false and leaves the fields and _loaded unchanged.
            if (ldr == null) return false;
            LoadFrom(ldr);
            _loaded = true;
            return true;
        }

        public LayoutPart(int layoutid,int orderlineid,int tooledpartid, int qtyrejected = 0, int qtyinlyt = 0)
        {
            _LayoutID = layoutid;
            _OrderLineID = orderlineid;
            _TooledPartID = tooledpartid;
            _QtyRejected = qtyrejected;
            _QtyInLyt = qtyinlyt;
            // The inserted row's ID becomes _ID. _loaded stays false, so the first getter reads
            // the inserted row back.
            _ID = DMS.ExecInsert("INSERT INTO LayoutParts (LayoutID,OrderLineID,TooledPartID,QtyRejected,QtyInLyt) VALUES ('{0}','{1}','{2}','{3}','{4}')", _LayoutID,_OrderLineID,_TooledPartID,_QtyRejected,_QtyInLyt);
        }

        public static LayoutPart ByUniquePartInALayout(int layoutid, int orderlineid, int tooledpartid)
        {
            List<object> ldr = DMS.QueryRowLite("SELECT LayoutParts.ID,LayoutID,OrderLineID,TooledPartID,QtyRejected,QtyInLyt FROM LayoutParts WHERE LayoutID='{0}' AND OrderLineID='{1}' AND TooledPartID='{2}'", layoutid, orderlineid, tooledpartid);
            LayoutPart ret = null;
            if (ldr != null)
            {
                ret = new LayoutPart();
                ret.LoadFrom(ldr);
            }
            return ret;
        }

        #endregion

        public int ID { get { return _ID; } }

        public int LayoutID
        {
            get { Load(); return _LayoutID; }
        }

        public int OrderLineID
        {
            get { Load(); return _OrderLineID; }
        }

        public int TooledPartID
        {
            get { Load(); return _TooledPartID; }
        }

        public int QtyRejected
        {
            get { Load(); return _QtyRejected;}
            set
            {
                // The setter does not call Load; it updates the row by _ID and then the cached
                // field.
                DMS.Exec("UPDATE LayoutParts SET QtyRejected='{0}' WHERE ID={1}", value, _ID);
                _QtyRejected = value;
            }
        }

        public int QtyInLyt
        {
            get { Load(); return _QtyInLyt; }
            set
            {
                DMS.Exec("UPDATE LayoutParts SET QtyInLyt='{0}' WHERE ID={1}", value, _ID);
                _QtyInLyt = value;
            }
        }


        public static LayoutPart ByID(int id)
        {
            LayoutPart ret = null;
            List<object> ldr = DMS.QueryRowLite("SELECT LayoutParts.ID,LayoutID,OrderLineID,TooledPartID,QtyRejected,QtyInLyt FROM LayoutParts WHERE LayoutParts.ID={0}",id);
            if (ldr != null)
            {
                ret = new LayoutPart();
                ret.LoadFrom(ldr);
            }
            return ret;
        }

    }

}
