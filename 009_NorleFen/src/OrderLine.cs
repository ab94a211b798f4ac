/*
 * Represents one row of the OrderLines table, with lazy Load on reads, immediate row updates on
 * writes, and lookups by ID or PONumber. Each status property has two paths. When
 * Order.UseOldStyleOrderBreakdown() is true, it runs its own queries. Otherwise it reads one count
 * from Order.GetStatusFor(OrderID, ID). Static helpers move between linked documents by profile:
 * GetChildPart steps from a CAD file to a model to a part, and GetRootPart walks back the other
 * way. GetPartLineage combines the child chain with the first-parent chain.
 */
using DMSLib;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace NorleFen
{
    /// <summary>
    /// Holds order lines.
    /// </summary>
    public class OrderLine
    {
        public const string PROFILE = "OrderLine";

        protected int _ID = 0;
        protected int _OrderID;
        protected int _MCAMPartID;
        protected string _PONumber;
        protected int _DueDate;
        protected int _Priority;
        protected int _QtyOrdered;
        protected bool _loaded = false;

        /// <summary>
        /// PONumber comes from PNGenerator.PONumber(). qtyordered defaults to 1 here, while the
        /// constructor this delegates to defaults it to 0.
        /// </summary>
        public OrderLine(int orderid, int mcampartid, int due, int priority = 10, int qtyordered = 1) : this(orderid, mcampartid, PNGenerator.PONumber(), due, priority, qtyordered) { }

        #region Status checking

        public int PartsInTrouble {
            get {
                // Old style: if any tooled part of MCAMPartID is in state TooledOK and not dirty,
                // and the master is in MasterOK, nothing is in trouble. Otherwise the whole
                // QtyOrdered counts; for example, 5 ordered with no such tooled part gives 5.
                if (Order.UseOldStyleOrderBreakdown())
                    return DMS.Query<int>(@"SELECT Count(TooledParts.ID) 
FROM TooledParts, Documents, Documents AS Master 
WHERE MCAMPartID = {0} AND Documents.ID = TooledParts.ID AND Documents.StateID = {1} AND Documents.IsDirty = 'False'
AND Master.ID = MCAMPartID AND Master.StateID = {2}", MCAMPartID, S.TooledOK, S.MasterOK) > 0 ? 0 : QtyOrdered;
                return Order.GetStatusFor(OrderID, ID).QtyInError;
            }
        }

        public int PartsInNest {
            get {
                if (Order.UseOldStyleOrderBreakdown())
                    return DMS.Query<int>("SELECT ISNULL(SUM(j.QtyToNest), 0) FROM JobItems as j WHERE j.OrderLineID={0}", ID);
                return Order.GetStatusFor(OrderID, ID).QtyInNest;
            }
        }

        public int PartsInProcess {
            get {
                if (Order.UseOldStyleOrderBreakdown()) {
                    DataRow dr = DMS.QueryRow(Queries.Get("OrderLine.PartsInProcess"), ID, S.Dead);
                    if (dr != null)
                        return Math.Max((int)dr[0] - (int)dr[1], 0);
                    return 0;
                }
                return Order.GetStatusFor(OrderID, ID).QtyInProcess;
            }
        }

        public int PartsDone {
            get {
                if (Order.UseOldStyleOrderBreakdown())
                {
                    DataRow dr = DMS.QueryRow(Queries.Get("OrderLine.PartsInProcess"), ID, S.Dead);
                    // PartsDone reads the second column of the same named query that
                    // PartsInProcess subtracts.
                    if (dr != null) return (int)dr[1];
                    return 0;
                }
                return Order.GetStatusFor(OrderID, ID).QtyCompleted;
            }
        }

        public int PartsToDo {
            get {
                if (Order.UseOldStyleOrderBreakdown()) {
                    // Each term runs its own queries, so the named query runs twice. For example,
                    // 10 ordered with 0 in trouble, 2 in nest, 3 in process and 4 done gives 1,
                    // and any sum above QtyOrdered gives 0.
                    return Math.Max(QtyOrdered - PartsInTrouble - PartsInNest - PartsInProcess - PartsDone, 0);
                }
                return Order.GetStatusFor(OrderID, ID).QtyToDo;
            }
        }

        #endregion

        /// <summary>
        /// An unknown profile (0) yields an empty list. For a CAD file 30 whose model is 20 and
        /// whose part is 10, the child walk collects 20 and 10, which are reversed to 10, 20. Then
        /// 30 and its first parents are appended, so the list runs from the deepest part upward.
        /// </summary>
        public static List<int> GetPartLineage(int docid)
        {
            List<int> ret = new List<int>();
            short profileid = Document.GetProfileID(docid);
            if (profileid == 0) return ret;
            Stack<int> partlist = new Stack<int> ();
            if (profileid != P.MCAMPart)
            {
                int f = GetChildPart(docid, profileid);
                while (f > 0)
                {
                    ret.Add(f);
                    f = GetChildPart(f);
                }
                ret.Reverse();
            }
            int pp = docid;
            // Both loops stop only when a lookup returns 0 or less.
            while (pp > 0)
            {
                ret.Add(pp);
                pp = MEnt.GetParents(pp).FirstOrDefault();
                        
            }
            return ret;
        }

        public static int GetRootPart(int docid)
        {
            return GetRootPart(docid, Document.GetProfileID(docid));
        }

        public static int GetRootPart(int docid, short profileid)
        {
            int next = 0;
            // Returns docid for any profile other than MCAMPart or MCAMModel. It also returns
            // docid when no linked row exists; otherwise it recurses on the found ID, rereading
            // that ID's profile.
            switch (DMS.Profiles[profileid].Name)
            {
                case "MCAMPart":
                    // The UNION looks for both a CAD file and a model that point at this part.
                    next = DMS.Query<int>("SELECT ID FROM CADFiles Where MCAMCadID = {0} UNION SELECT ID FROM MCAMModels WHERE MCAMPartID = {0}", docid);
                    break;
                case "MCAMModel":
                    next = DMS.Query<int>("SELECT ID FROM CADFiles Where MCAMCadID = " + docid);
                    break;
                default:
                    return docid;
            }
            if (next == 0) return docid;
            return GetRootPart(next);
        }

        public static int GetChildPart(int docid)
        {
            return GetChildPart(docid, Document.GetProfileID(docid));
        }

        /// <summary>
        /// Returns 0 for every profile except MCAMModel and CADFile, which ends the walk in
        /// GetPartLineage.
        /// </summary>
        public static int GetChildPart(int docid, short profileid)
        {
            switch (DMS.Profiles[profileid].Name)
            {
                case "MCAMModel":
                    return DMS.Query<int>("SELECT MCAMPartID FROM MCAMModels WHERE ID=" + docid);
                case "CADFile":
                    return DMS.Query<int>("SELECT MCAMCadID FROM CADFiles WHERE ID=" + docid);
            }
            return 0;
        }

        #region Constructors

        protected OrderLine()
        {
        }

        /// <summary>
        /// Cells must be in the order ID, OrderID, MCAMPartID, PONumber, DueDate, Priority,
        /// QtyOrdered, matching the SELECTs in this class.
        /// </summary>
        public virtual void LoadFrom(DataRow dr)
        {
            _ID = (int)dr[0];
            _OrderID = (int)dr[1];
            _MCAMPartID = (int)dr[2];
            _PONumber = (string)dr[3];
            _DueDate = (int)dr[4];
            _Priority = (int)dr[5];
            _QtyOrdered = (int)dr[6];
        }

        public virtual void LoadFrom(List<object> dr)
        {
            _ID = (int)dr[0];
            _OrderID = (int)dr[1];
            _MCAMPartID = (int)dr[2];
            _PONumber = (string)dr[3];
            _DueDate = (int)dr[4];
            _Priority = (int)dr[5];
            _QtyOrdered = (int)dr[6];
        }

        private OrderLine(int id)
        {
            _ID = id;
        }

        public virtual bool Load()
        {
            if (_loaded) return true;
            List<object> ldr = DMS.QueryRowLite("SELECT OrderLines.ID,OrderID,MCAMPartID,PONumber,DueDate,Priority,QtyOrdered FROM OrderLines WHERE OrderLines.ID={0}", _ID);
            if (ldr == null) return false;
            LoadFrom(ldr);
            _loaded = true;
            return true;
        }

        public OrderLine(int orderid, int mcampartid, string ponumber, int duedate, int priority = 10, int qtyordered=0)
        {
            _OrderID = orderid;
            _MCAMPartID = mcampartid;
            _PONumber = ponumber;
            _DueDate = duedate;
            _Priority = priority;
            _QtyOrdered = qtyordered;
            // PONumber is escaped with SqlLiteral. The returned ID becomes _ID, and _loaded stays
            // false.
            _ID = DMS.ExecInsert("INSERT INTO OrderLines (OrderID,MCAMPartID,PONumber,DueDate,Priority,QtyOrdered) VALUES ('{0}','{1}','{2}','{3}','{4}','{5}')", _OrderID, _MCAMPartID, SqlLiteral(_PONumber), _DueDate, _Priority, _QtyOrdered);
            // An entry is added only when the cache already holds entries. Dictionary.Add throws
            // if the same PONumber, ignoring case, is already present.
            if (byname.Count > 0)
                byname.Add(_PONumber,this);
        }

        public int ID { get { return _ID; } }

        public int OrderID
        {
            get { Load(); return _OrderID; }
            set
            {
                DMS.Exec("UPDATE OrderLines SET OrderID='{0}' WHERE ID={1}", value, _ID);
                _OrderID = value;
            }
        }

        /// <summary>
        /// Holds information from MCAM Part Master
        /// </summary>
        public int MCAMPartID
        {
            get { Load(); return _MCAMPartID; }
            set
            {
                DMS.Exec("UPDATE OrderLines SET MCAMPartID='{0}' WHERE ID={1}", value, _ID);
                _MCAMPartID = value;
            }
        }

        public string PONumber 
        {
            get { Load(); return _PONumber; }
            set
            {
                // The value is escaped for the row but stored unescaped in the field.
                DMS.Exec("UPDATE OrderLines SET PONumber='{0}' WHERE ID={1}", SqlLiteral(value), _ID);
                _PONumber = value;
            }
        }

        public int DueDate 
        {
            get { Load(); return _DueDate; }
            set
            {
                DMS.Exec("UPDATE OrderLines SET DueDate='{0}' WHERE ID={1}", value, _ID);
                _DueDate = value;
            }
        }

        public int Priority
        {
            get { Load(); return _Priority; }
            set
            {
                DMS.Exec("UPDATE OrderLines SET Priority='{0}' WHERE ID={1}", value, _ID);
                _Priority= value;
            }
        }

        public int QtyOrdered 
        {
            get { Load(); return _QtyOrdered; }
            set
            {
                DMS.Exec("UPDATE OrderLines SET QtyOrdered='{0}' WHERE ID={1}", value, _ID);
                _QtyOrdered= value;
            }
        }

        #endregion

        public static OrderLine ByID(int id)
        {
            OrderLine ret = null;
            List<object> ldr = DMS.QueryRowLite("SELECT OrderLines.ID,OrderID,MCAMPartID,PONumber,DueDate,Priority,QtyOrdered FROM OrderLines WHERE OrderLines.ID={0}", id);
            if (ldr != null)
            {
                ret = new OrderLine();
                ret.LoadFrom(ldr);
            }
            return ret;
        }

        /// <summary>
        /// A static cache shared by all instances, with keys compared case-insensitively.
        /// </summary>
        private static Dictionary<string, OrderLine> byname = new Dictionary<string, OrderLine>(StringComparer.OrdinalIgnoreCase);

        private static string SqlLiteral(string s)
        {
            // Doubles each single quote so the value fits inside a '...' literal; for example, A'B
            // becomes A''B. Null stays null.
            return s == null ? null : s.Replace("'", "''");
        }

        public static OrderLine ByName(string name)
        {
            OrderLine ret = null;
            // This reads from the database directly and returns null when no row matches.
            List<object> ldr = DMS.QueryRowLite("SELECT OrderLines.ID,OrderID,MCAMPartID,PONumber,DueDate,Priority,QtyOrdered FROM OrderLines WHERE PONumber='{0}'", SqlLiteral(name));
            if (ldr != null)
            {
                ret = new OrderLine();
                ret.LoadFrom(ldr);
            }
            return ret;
        }

    }

}
