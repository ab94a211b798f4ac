namespace DMSLib {
  using System;
  using System.Data;
  using System.Collections.Generic;

  //ST: Start of user block AdditionalNamespaces

  //ST: End of user block AdditionalNamespaces

  /// <summary>
  /// This is an abstraction of the record in the table ExtnProfileMaps.
  /// </summary>
  public class ExtnProfileMap {
    public const string PROFILE = "ExtnProfileMap";
    protected string _Extn;
    protected short _ProfileID;
    protected bool _loaded;
    protected ExtnProfileMap() { }

    /// <summary>
    /// Loads the object from an instance of DataRow pulled from the database.
    /// </summary>
    public virtual void LoadFrom(DataRow dr) {
      _Extn = (string)dr[0];
      _ProfileID = (short)dr[1];
    }

    /// <summary>
    /// Loads the object from a firehose data record pulled from the database;
    /// see DMS.QueryRowLite() and DMS.QueryRowsLite().
    /// </summary>
    public virtual void LoadFrom(List<object> dr) {
      _Extn = (string)dr[0];
      _ProfileID = (short)dr[1];
    }

    /// <summary>
    /// Inserts a new record in the ExtnProfileMaps table.
    /// </summary>
    public ExtnProfileMap(string extn, int profileid) {
      _Extn = extn;
      _ProfileID = (short)profileid;
      // Only the extension is escaped; the profile ID is numeric.
      DMS.Exec("INSERT INTO ExtnProfileMaps (Extn,ProfileID) VALUES ('{0}','{1}')", SqlText(_Extn), _ProfileID);
      #region Indexing
      lock (all) {
        if (all.Count > 0) all.Add(this);
        // The name index is keyed without regard to case, so adding an extension that differs only
        // in case throws ArgumentException.
        if (byname.Count > 0) byname.Add(_Extn, this);
      }
      #endregion
    }

    private static string SqlText(string s) {
      return s == null ? null : s.Replace("'", "''");
    }

    private static List<ExtnProfileMap> all = new List<ExtnProfileMap>();
    private static Dictionary<int, ExtnProfileMap> byid = new Dictionary<int, ExtnProfileMap>();
    private static Dictionary<string, ExtnProfileMap> byname = new Dictionary<string, ExtnProfileMap>(StringComparer.OrdinalIgnoreCase);

    /// <summary>
    /// Unlike ProfileField, this table fires no change event, so other processes keep their cached
    /// copies.
    /// </summary>
    public static void DeleteAll() {
      DMS.Exec("DELETE FROM ExtnProfileMaps");
      lock (all) {
        all.Clear();
        byname.Clear();
      }
    }

    /// <summary>
    /// Returns the value of the _Extn field. This is a primary key field.
    /// </summary>
    public string Extn { get { return _Extn; } }

    /// <summary>
    /// Returns the value of the _ProfileID field.
    /// </summary>
    public short ProfileID { get { return _ProfileID; } }

    public static ExtnProfileMap ByName(  string name) {
      ExtnProfileMap n = null;
      // Reading All first makes sure the name index is filled before the lookup; a null or empty
      // name returns null.
      if (!string.IsNullOrEmpty(name) && All.Count > 0) lock (all) byname.TryGetValue(name,  out n);
      return n;
    }

    public static List<ExtnProfileMap>  All {
      get {
        lock (all) {
          if (all.Count == 0) {
            // The name index is rebuilt together with the list so both always hold the same rows.
            byname.Clear();
            var dt = DMS.Query("SELECT Extn,ProfileID FROM ExtnProfileMaps");
            foreach (DataRow dr in dt.Rows) {
              var n = new ExtnProfileMap(); n.LoadFrom(dr);
              all.Add(n);  byname.Add(n._Extn, n);
            }
            dt.Dispose();
          }
        }
        return all;
      }
    }
  }

  public class ExtnProfileMapSet {
    public ExtnProfileMap this[string name] { get { return ExtnProfileMap.ByName(name); } }
  }
}
