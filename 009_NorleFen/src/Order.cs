/*
 * Represents an order document and computes how many of its ordered parts are to do, in trouble,
 * in nest, in process or done. Each count comes either from direct SQL (when the
 * "UseOldOrderStatus" experimental flag is set) or from GetStatusFor, which groups a status query
 * by order line and caches the result per order for about a second. FetchStatusInBatch can
 * prefetch every order's status rows for two seconds so that later GetStatusFor calls filter that
 * shared list instead of querying. The class also builds plannable order-line and machine pairs,
 * exports orders with their parts and layouts to folders, and loads or updates the order's own
 * columns, firing the "Table.Order" event on changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using DMSLib;
using System.IO;
using Atom;

namespace NorleFen
{
  public class Order : WorkItem
  {
    public const String PROFILE = "Order";
    protected int _OrderID;
    protected string _OrderRef;
    protected short _CustomerID;
    protected int _DueDate;

    /// <summary>
    /// Reading OrderID calls Load, so building the title may hit the database the first time.
    /// </summary>
    public string Title { get {
      return "Job : " + OrderID;
    } }

    public int PartsOrdered
    {
      get
      {
        // Both branches count the ordered total; the new branch reads the cached aggregate, the
        // old one sums QtyOrdered over the order's lines (0 when there are none).
        if (UseOldStyleOrderBreakdown())
          return DMS.Query<int>("SELECT ISNULL(SUM (QtyOrdered), 0) FROM OrderLines WHERE OrderID={0}",ID);
        return GetStatusFor(ID).QtyOrdered;
      }
    }

    public int PartsInTrouble
    {
      get {
        // Old style counts quantity on lines whose master document is not in the MasterOK state or
        // whose part has no tooled part in the TooledOK state.
        if (UseOldStyleOrderBreakdown())
          return DMS.Query<int>(@"SELECT isnull(SUM(QtyOrdered), 0) FROM OrderLines, Documents AS Master
               WHERE Master.ID = OrderLines.MCAMPartID AND 
               ((SELECT COUNT(TooledParts.ID) 
               FROM TooledParts, Documents
               WHERE Documents.ID = TooledParts.ID
               AND TooledParts.MCAMPartID=OrderLines.MCAMPartID AND Documents.StateID = {1}) = 0
               OR Master.StateID != {2})
               AND OrderID = {0}", ID, S.TooledOK, S.MasterOK);
        return GetStatusFor(ID).QtyInError;
      }
    }

    public int PartsInNest
    {
      get {
        if (UseOldStyleOrderBreakdown())
          return DMS.Query<int>(@"SELECT ISNULL(SUM(j.QtyToNest), 0) FROM OrderLines as o,JobItems as j WHERE j.OrderLineID=o.ID AND o.OrderID={0}", ID);
        return GetStatusFor(ID).QtyInNest;
      }
    }

    public int PartsInProcess
    {
      get {
        if (UseOldStyleOrderBreakdown())
        {
          // The stored query returns one row; column 0 minus column 1 is reported as in process,
          // clamped at 0. PartsDone reads column 1 of the same query.
          DataRow dr1 = DMS.QueryRow(Queries.Get("Order.PartsInProcess"), ID, S.Dead);
          if (dr1 != null)
            return Math.Max((int)dr1[0] - (int)dr1[1], 0);
          return 0;
        }
        return GetStatusFor(ID).QtyInProcess;
      }
    }

    public int PartsDone
    {
      get {
        if (UseOldStyleOrderBreakdown())
        {
          DataRow dr1 = DMS.QueryRow(Queries.Get("Order.PartsInProcess"), ID, S.Dead);
          if (dr1 != null)
            return (int)dr1[1];
          return 0;
        }
        return GetStatusFor(ID).QtyCompleted;
      }
    }

    public int PartsToDo
    {
      get {
        // Whatever is not accounted for elsewhere is to do; e.g. 50 ordered, 5 in trouble, 10 in
        // nest, 8 in process and 20 done gives 7, and an overcount clamps to 0. Each term runs its
        // own query here.
        if (UseOldStyleOrderBreakdown())
          return Math.Max(PartsOrdered - PartsInTrouble - PartsInNest - PartsInProcess - PartsDone, 0);
        return GetStatusFor(ID).QtyToDo;
      }
    }

    public List<int> GetOrderLines()
    {
      return GetOrderLines(ID);
    }

    public List<int> GetLayouts()
    {
      return GetLayouts(ID);
    }

    [UsingColumn("OrderLines", "ID, OrderID")]
    static List<int> GetOrderLines(int orderid)
    {
      // Order line IDs, not order numbers; an order with no lines yields an empty list.
      return DMS.QueryCol<int>("SELECT ID FROM OrderLines WHERE OrderID = " + orderid);
    }

    static List<int> GetLayouts(int orderid)
    {
      // DISTINCT because several parts of one order can sit on the same layout.
      return DMS.QueryCol<int>(@"SELECT DISTINCT LayoutID FROM LayoutParts,OrderLines WHERE 
LayoutParts.OrderLineID = OrderLines.ID AND OrderID = " + orderid);
    }

    #region Status Update

    /// <summary>
    /// Selects between the per-property SQL path and the cached GetStatusFor path; off unless the
    /// experimental setting is turned on.
    /// </summary>
    internal static bool UseOldStyleOrderBreakdown()
    {
      return MEntUtil.GetExperimental("UseOldOrderStatus", false);
    }

    /// <summary>
    /// Aggregate over all lines of one order; the totals are sums of the matching StatusBreakdown
    /// fields in Items, keyed by order line ID.
    /// </summary>
    internal class OrderStatus
    {
      public int ID;
      public int QtyOrdered;
      public int QtyCompleted;
      public int QtyInProduction;
      public int QtyInProcess;
      public int QtyInNest;
      public int QtyInError;
      public int QtyToDo;
      public long ExpiryTime;

      public Dictionary<int, StatusBreakdown> Items;

      public OrderStatus()
      {
        QtyOrdered = 0; QtyCompleted = 0;
        QtyInProduction = 0; QtyInProcess = 0;
        QtyInNest = 0; QtyInError = 0;
        QtyToDo = 0;
        // The cached status stays valid for one second after creation; GetStatusFor rebuilds it
        // once this tick count is in the past.
        ExpiryTime = DateTime.Now.AddSeconds(1).Ticks;
        Items = new Dictionary<int, StatusBreakdown>();
      }
    }

    internal class StatusBreakdown
    {
      public int OrderLineID;
      public int QtyOrdered = 0;
      public int QtyCompleted = 0;
      public int QtyInProduction = 0;
      public int QtyInProcess = 0;
      public int QtyInNest = 0;
      public int QtyInError = 0;
      public int QtyToDo = 0;
    }

    /// <summary>
    /// Shared result of the batch status query across all orders, valid until sTSBatchExpiry; null
    /// means no batch is cached.
    /// </summary>
    static List<PropertyBag> sAll = new List<PropertyBag>();
    static long sTSBatchExpiry = 0;

    public static void FetchStatusInBatch()
    {
      // An expired batch is dropped first so the query below re-runs.
      if (sTSBatchExpiry < DateTime.Now.Ticks)
        sAll = null;
      if (sAll == null)
      {
        String sqll = Queries.Get("Order.StatusBreakdown");
        // Removing the per-order filter turns the single-order query into one covering every
        // order; QueryStatus then filters rows by their "ID" field.
        sqll = sqll.Replace("AND Orders.ID={1}", "");
        sAll = DataUtil.GetPropertyBags(DMS.Query(sqll, S.TooledOK));
        sTSBatchExpiry = DateTime.Now.AddSeconds(2).Ticks;
      }
    }

    static List<PropertyBag> QueryStatus(int orderid)
    {
      // While a batch is fresh, rows come from memory; otherwise only this order is queried, with
      // the order ID as the second query argument.
      if (sTSBatchExpiry < DateTime.Now.Ticks)
        sAll = null;
      if (sAll != null)
        return sAll.Where(x => x.Get<int>("ID") == orderid).ToList();

      String sql = Queries.Get("Order.StatusBreakdown");
      return DataUtil.GetPropertyBags(DMS.Query(sql, S.TooledOK, orderid));
    }

    static Dictionary<int, OrderStatus> sStatus = new Dictionary<int, OrderStatus>();

    internal static OrderStatus GetStatusFor(int orderid)
    {
      OrderStatus breakdown = null;
      // A cached entry is reused only until its ExpiryTime; after that the whole breakdown is
      // rebuilt and replaces the entry.
      if (sStatus.TryGetValue(orderid, out breakdown) && breakdown.ExpiryTime >= DateTime.Now.Ticks)
        return breakdown;
      var bags = QueryStatus(orderid);
      breakdown = new OrderStatus() { ID = orderid };
      // The new object is stored before it is filled, so a null result still caches an all-zero
      // status for about a second.
      sStatus[orderid] = breakdown;
      if (bags == null)
        return breakdown;
      // Each bag is one line joined with one layout row; line-level values repeat in every row of
      // the group, so they are read from the first.
      foreach (var ogroup in bags.GroupBy(x => x.Get<int>("OrderLineID")))
      {
        StatusBreakdown b = new StatusBreakdown() { OrderLineID = ogroup.Key };
        dynamic x = ogroup.First();
        b.QtyOrdered = x.QtyOrdered;
        b.QtyInNest = x.QtyToNest;
        // If the master is not MasterOK or no tooled part exists, everything ordered but not
        // already in nest counts as in error.
        if (x.MState != S.MasterOK || x.TCount == 0)
          b.QtyInError = x.QtyOrdered - b.QtyInNest;
        int qtyinprocess = 0;
        foreach (var bag in ogroup)
        {
          x = bag;
          // Layout rows whose state equals S.Dead add nothing to any count.
          if (x.LState == S.Dead)
            continue;
          int qty = x.QtyInLyt;
          if (x.LState == S.BadLayout || x.LState == S.InProductionError)
            b.QtyInError += qty;
          else if (x.LState > 0)
          {
            qtyinprocess += qty;
            // Integer division: with 3 sheets completed, 20 parts on the layout, 4 per pattern and
            // 1 rejected, completed is 3*(20/4)-1 = 14, and in process gains 20-(14+1) = 5.
            int completed = x.SheetsCompleted * (qty / x.PatternQty) - x.QtyRejected;
            b.QtyCompleted += completed;
            qtyinprocess -= completed + x.QtyRejected;
          }
        }
        // Completed and rejected counts can exceed the layout quantity, so the in-process total is
        // clamped at 0.
        if (qtyinprocess < 0)
          qtyinprocess = 0;

        b.QtyInProcess = qtyinprocess;
        // QtyInProduction is not assigned in this loop, so it subtracts its initial 0. Example: 50
        // ordered, 10 in nest, 0 error, 5 in process and 14 completed leaves 21 to do.
        b.QtyToDo += b.QtyOrdered - b.QtyInProduction - b.QtyInProcess - b.QtyInNest - b.QtyInError - b.QtyCompleted;
        if (b.QtyToDo < 0)
          b.QtyToDo = 0;
        breakdown.QtyOrdered += b.QtyOrdered;
        breakdown.QtyInNest += b.QtyInNest;
        breakdown.QtyInError += b.QtyInError;
        breakdown.QtyInProcess += b.QtyInProcess;
        breakdown.QtyInProduction += b.QtyInProduction;
        breakdown.QtyCompleted += b.QtyCompleted;
        breakdown.QtyToDo += b.QtyToDo;
        breakdown.Items[ogroup.Key] = b;
      }
      return breakdown;
    }

    internal static StatusBreakdown GetStatusFor(int orderid, int lineid)
    {
      // A line absent from the order's breakdown gets a fresh all-zero entry that is returned but
      // not added to Items.
      var ostatus = GetStatusFor(orderid);
      StatusBreakdown b = null;
      if (!ostatus.Items.TryGetValue(lineid, out b))
      {
        b = new StatusBreakdown() { OrderLineID = lineid };
      }
      return b;
    }

    #endregion

    #region Plannable

    /// <summary>
    /// Colours for each quantity category; these are shared static fields, so reassigning one
    /// changes it for every user.
    /// </summary>
    public static System.Windows.Media.SolidColorBrush BrushToDo = System.Windows.Media.Brushes.Yellow;
    public static System.Windows.Media.SolidColorBrush BrushTrouble = System.Windows.Media.Brushes.Red;
    public static System.Windows.Media.SolidColorBrush BrushInNest = System.Windows.Media.Brushes.SteelBlue;
    public static System.Windows.Media.SolidColorBrush BrushInProcess = System.Windows.Media.Brushes.Thistle;
    public static System.Windows.Media.SolidColorBrush BrushInProduction = System.Windows.Media.Brushes.LightGreen;
    public static System.Windows.Media.SolidColorBrush BrushInBadLayout = System.Windows.Media.Brushes.Orange;
    public static System.Windows.Media.SolidColorBrush BrushDone = System.Windows.Media.Brushes.SeaGreen;

    [UsingColumn("Machines", @"ID")]
    [UsingColumn("JobItems", @"QtyToNest,OrderLineID")]
    [UsingColumn("OrderLines", @"ID, OrderID,QtyOrdered,MCAMPartID")]
    [UsingColumn("TooledParts", @"ID,MCAMPartID,MachineID")]
    public static List<int> GetPlannableOrders()
    {
      string qtyInNest = "(SELECT isnull(Sum (QtyToNest),0) from JobItems WHERE OrderLineID = o.ID)";
      // Laid-out quantity net of rejects, ignoring layouts whose document state equals S.Dead;
      // both subqueries are passed as text arguments into the stored "PlannableOrders" query.
      string qtyInLayt = "(SELECT isnull(Sum (QtyInLyt-QtyRejected),0) from LayoutParts, Documents as d WHERE OrderLineID = o.ID AND LayoutID = d.ID AND StateID != '" + S.Dead + "')";

      String sql = Queries.Get("PlannableOrders");
      return DMS.QueryCol<int>(sql, S.TooledOK, qtyInNest, qtyInLayt, S.MasterOK);
    }

    public class Plannables
    {
      public int OrderlineID;
      public int TooledPartID;
      public int QtyPlannable;
      public short MachineID;
      public short MaterialID;
    }

    [UsingColumn("Machines", @"ID")]
    [UsingColumn("OrderLines", @"ID, OrderID,QtyOrdered,MCAMPartID")]
    [UsingColumn("JobItems", @"QtyToNest,OrderLineID")]
    [UsingColumn("TooledParts", @"ID,MCAMPartID,MachineID")]
    public static List<Plannables> GetPlannables(bool iByOrder, params int[] orderids)
    {
      List<Plannables> items = new List<Plannables>();
      // No order IDs, or a null array, yields an empty list without querying.
      if (orderids == null || orderids.Length == 0)
        return items;
      string qtyInNest = "(SELECT isnull(Sum (QtyToNest),0) from JobItems WHERE OrderLineID = o.ID)";
      string qtyInLayt = "(SELECT isnull(Sum (QtyInLyt-QtyRejected),0) from LayoutParts, Documents as d WHERE OrderLineID = o.ID AND LayoutID = d.ID AND StateID != '" + S.Dead + "')";

      String sql = Queries.Get("PlannableOrderLineTooledPart");
      // The first placeholder receives the comma-separated IDs, and the last chooses whether those
      // IDs match OrderID or the order line ID.
      sql = string.Format(sql, orderids.ToCSV(),
        S.TooledOK, qtyInNest, qtyInLayt, S.MasterOK,
        iByOrder ? "OrderID" : "o.ID");
      DataTable dt = DMS.Query(sql);
      for (int i = 0; i < dt.Rows.Count; i++)
      {
        items.Add(new Plannables()
        {
          OrderlineID = (int)dt.Rows[i][0],
          TooledPartID = (int)dt.Rows[i][1],
          QtyPlannable = (int)dt.Rows[i][2],
          MachineID = (short)dt.Rows[i][3],
          MaterialID = (short)dt.Rows[i][4]
        });
      }
      items = items.Select(x => new { k = string.Format("{0},{1}", x.OrderlineID, x.MachineID), v = x }).GroupBy(x => x.k).Select(x => x.First().v).ToList();
      return items;
    }

    public static int PlanJobs(IEnumerable<Plannables> items, short idMac)
    {
      // A negative machine ID plans nothing and returns 0.
      if (idMac < 0)
        return 0;
      items = items.Where(x => x.MachineID == idMac);
      int i = 0;
      foreach (var item in items)
      {
        // One JobItem is constructed per plannable row on the chosen machine, using the row's full
        // plannable quantity; the return value counts them.
        new JobItem(item.OrderlineID, item.TooledPartID, item.QtyPlannable, 0);

        i++;
      }
      return i;
    }

    #endregion

    #region Retired

    static string GetDocFile()
    {
      // Opening and immediately closing the stream creates the file, empty if it did not exist.
      String docfile = GetOrderID() + ".job";
      using (File.OpenWrite(docfile))
      {
      }
      return docfile;
    }

    static int snLastValue = -1;
    static int GetOrderID()
    {
      // Only the first call reads the stored last order number and writes back one more; later
      // calls return that same cached value.
      if (snLastValue < 0)
      {
        snLastValue = LastOrderID() + 1;
        DMS.Ints["MEnt~LastOrder"] = snLastValue;
      }
      return snLastValue;
    }

    public static int LastOrderID()
    {
      // Returns 0 when no value has been stored yet.
      return DMS.Ints["MEnt~LastOrder"] ?? 0;
    }

    public static void Export(String dir, int oid, bool iExportLayouts = false)
    {
      // An empty directory is resolved through Util.GetLocalFile before being made absolute.
      if (String.IsNullOrEmpty(dir))
        dir = Util.GetLocalFile(dir);
      dir = Path.GetFullPath(dir);
      List<int> orders = new List<int>();
      // A positive oid exports that order number; otherwise every OrderID in Orders is exported.
      if (oid > 0)
        orders.Add(oid);
      else
        orders = DMS.QueryCol<int>("SELECT OrderID FROM Orders");
      if (orders.Count == 0)
      {
        Console.WriteLine("No orders in the database.");
        return;
      }
      StringBuilder sb = new StringBuilder();
      foreach (int orderid in orders)
      {
        sb.Clear();
        List<int> orderline = new List<int>();
        // Rows are matched on Orders.OrderID, the order number, not the document ID.
        DataTable used = DMS.Query(@"SELECT MCAMPartID, QtyOrdered, Orders.DueDate, Priority, OrderLines.ID 
FROM Orders, OrderLines WHERE Orders.ID = OrderLines.OrderID AND Orders.OrderID = " + orderid);
        if (used == null || used.Rows.Count == 0)
        {
          Console.WriteLine("No records found for order " + orderid);
          continue;
        }
        string dirO = Path.Combine(dir, orderid.ToString());
        Directory.CreateDirectory(dirO);
        if (sb.Length == 0)
        {
          sb.AppendLine("PartName,Quantity,DueDate,Priority,Material,Thickness");
        }
        for (int i = 0; i < used.Rows.Count; i++)
        {
          List<Object> ro = new List<object>();

          DataRow row = used.Rows[i];
          orderline.Add(DMS.Cast<int>(row["ID"]));

          int mcobjectref = DMS.Cast<int>(row[0]);
          // A line pointing at a derived part is exported from its root part; 0 means there is
          // none, so the line's own part is used.
          int mcref = OrderLine.GetRootPart(mcobjectref);
          if (mcref == 0)
            mcref = mcobjectref;

          Document mcpart = DMS.Documents[mcref];
          // Lines whose part document no longer exists are left out of the CSV.
          if (mcpart == null)
            continue;
          DMS.DownloadDocument(mcpart.ID, -1, Path.Combine(dirO, mcpart.Name));
          ro.Add(mcpart.Name);

          // Material/Stock
          Material fm = null;
          // The material comes from the part record if one exists, else from the CAD file or
          // model, matched by material name.
          NorleFen.MCAMPart mh = MEnt.MCAMParts[mcobjectref];
          if (mh != null)
            fm = MEnt.Materials[mh.MaterialID];
          else if (mcpart.ProfileID == P.CADFile)
          {
            var cad = MEnt.CADFiles[mcref];
            if (cad != null && !String.IsNullOrEmpty(cad.MaterialName))
              fm = MEnt.Materials[cad.MaterialName];
          }
          else if (mcpart.ProfileID == P.MCAMModel)
          {
            var mcam = MEnt.MCAMModels[mcref];
            if (mcam != null && !String.IsNullOrEmpty(mcam.MaterialName))
              fm = MEnt.Materials[mcam.MaterialName];
          }

          // Order fields
          for (int j = 1; j < used.Columns.Count - 1; j++)
          {
            if (j == 2)
            {
              int idd = DMS.Cast<int>(row[j]);
              DateTime paymentDate = MEnt.DueDateToDateTime(idd);
              ro.Add(paymentDate.ToShortDateString());
            }
            else if (j == 3)
            {
              int ppp = DMS.Cast<int>(row[j]);
              // Integer division; a priority of 12 is written as 2.
              ppp = ppp / 5;
              ro.Add(ppp);
            }
            else
              ro.Add(row[j].ToString());
          }

          // Material
          if (fm != null)
          {
            ro.Add(fm.Type.MCAMName);
            ro.Add(UnitSystem.ToThicknessUnit2(fm.Thickness));
          }
          sb.AppendLine(ro.ToCSV());
        }

        if (orderline.Count > 0)
        {
          // Each layout used by any line of this order is downloaded with its parts into a Layouts
          // subfolder.
          List<int> layouts = DMS.QueryCol<int>("SELECT DISTINCT LayoutID FROM LayoutParts WHERE OrderLineID IN ({0})", orderline.ToCSV());
          if (layouts.Count > 0)
          {
            string dirL = Path.Combine(dirO, "Layouts");
            Directory.CreateDirectory(dirL);
            foreach (int lid in layouts)
            {
              Document layout = DMS.Documents[lid];
              DMS.DownloadDocument(lid, -1, Path.Combine(dirL, layout.Name));
              Layout.DownloadParts(lid, dirL);
            }
          }
        }

        if (sb.Length > 0)
        {
          File.WriteAllText(Path.Combine(dirO, orderid + ".csv"), sb.ToString());
        }
      }
      if (sb.Length > 0)
        Console.WriteLine("Exported " + orders.Count + " orders.");
    }

    protected Order()
    {

    }

    public override void LoadFrom(DataRow dr)
    {
      base.LoadFrom(dr);
      // Indexes 14 to 17 match OrderID, OrderRef, CustomerID and DueDate in the column order
      // selected by Load; the base class reads the columns before them.
      _OrderID = (int)dr[14];
      _OrderRef = (string)dr[15];
      _CustomerID = (short)dr[16];
      _DueDate = (int)dr[17];
    }

    public override void LoadFrom(List<object> dr)
    {
      base.LoadFrom(dr);
      _OrderID = (int)dr[14];
      _OrderRef = (string)dr[15];
      _CustomerID = (short)dr[16];
      _DueDate = (int)dr[17];
    }

    Order(int id)
    {
      _ID = id;
    }

    public override bool Load()
    {
      // Loading happens once; later property reads use the cached fields.
      if (_loaded)
        return true;

      var dr = DMS.QueryRowLite(
          @"SELECT Documents.ID,FolderID,AuthorID,Revision,ProfileID,Name,Modified,Created,IsCheckedOut,Bytes,StateID,ErrorCode,
            IsDirty,HintID,OrderID,OrderRef,CustomerID,DueDate FROM Documents JOIN WorkItems ON 
            Documents.ID=WorkItems.ID JOIN Orders ON Documents.ID=Orders.ID WHERE Documents.ID={0}", _ID);
      // Returns false when no document joins to both WorkItems and Orders for this ID, leaving the
      // fields unset.
      if (dr == null)
        return false;
      LoadFrom(dr);
      _loaded = true;
      return true;
    }

    public Order(int idFolder, String docfile, int idState, int orderid, string orderref, short customerid, int duedate = 0, String remotename = "")
    {
      Dictionary<String, Object> v = new Dictionary<string, object>();
      v["OrderID"] = orderid;
      v["OrderRef"] = orderref;
      v["CustomerID"] = customerid;
      v["DueDate"] = duedate;
      _OrderID = orderid;
      _OrderRef = orderref;
      _CustomerID = customerid;
      _DueDate = duedate;

      // The document is created with the order columns supplied as field values; table listeners
      // are then notified with code 1 and the new ID.
      _ID = DMS.ImportDocument(idFolder, docfile, P.Order, idState, v, remotename);
      DMS.FireEvent(SIDTableEvent, "1,{0}", _ID);
    }

    public Order(int idFolder, String docfile, int idState, int? hintid, int orderid, string orderref, short customerid, int duedate = 0, String remotename = "")
    {
      Dictionary<String, Object> v = new Dictionary<string, object>();
      v["HintID"] = hintid;
      v["OrderID"] = orderid;
      v["OrderRef"] = orderref;
      v["CustomerID"] = customerid;
      v["DueDate"] = duedate;
      // Same as the constructor above, with an optional hint stored as well.
      _HintID = hintid;
      _OrderID = orderid;
      _OrderRef = orderref;
      _CustomerID = customerid;
      _DueDate = duedate;

      _ID = DMS.ImportDocument(idFolder, docfile, P.Order, idState, v, remotename);
      DMS.FireEvent(SIDTableEvent, "1,{0}", _ID);
    }

    public static event DMSEventHandler TableChanged
    {
      // Subscribers are registered with the DMS event system under the table event ID rather than
      // a delegate field.
      add { DMS.Signup(SIDTableEvent, null, value); }
      remove { DMS.Unsignup(SIDTableEvent, null, value); }
    }

    public static int SIDTableEvent
    {
      get
      {
        // Zero means the ID has not been looked up yet; it is resolved once and cached.
        if (sidTableEvent == 0)
          sidTableEvent = DMS.EventID("Table.Order");
        return sidTableEvent;
      }
    }
    static int sidTableEvent = 0;

    public int OrderID { get { Load(); return _OrderID; } }

    /// <summary>
    /// Single quotes are doubled for the SQL literal and null is written as an empty string, while
    /// the field keeps the given value; listeners get code 4 with the column name.
    /// </summary>
    public string OrderRef { get { Load(); return _OrderRef; } set { DMS.Exec("UPDATE Orders SET OrderRef='{0}' WHERE ID={1}", (value ?? "").Replace("'", "''"), _ID); _OrderRef = value; DMS.FireEvent(SIDTableEvent, "4,OrderRef,{0}", _ID); } }

    public short CustomerID { get { Load(); return _CustomerID; } set { DMS.Exec("UPDATE Orders SET CustomerID='{0}' WHERE ID={1}", value, _ID); _CustomerID = value; DMS.FireEvent(SIDTableEvent, "4,CustomerID,{0}", _ID); } }

    public int DueDate { get { Load(); return _DueDate; } set { DMS.Exec("UPDATE Orders SET DueDate='{0}' WHERE ID={1}", value, _ID); _DueDate = value; DMS.FireEvent(SIDTableEvent, "4,DueDate,{0}", _ID); } }

    public static Order ByID(int id)
    {
      // Returns null for ID 0 or when the lookup does not return the same ID; the order's columns
      // are loaded lazily on first property access.
      if (id == 0 || id != DMS.Query<int>("SELECT ID FROM Orders WHERE ID={0}", id))
        return null;
      Order item = new Order(id);
      return item;
    }

    #endregion
  }
}
