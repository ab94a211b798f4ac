namespace DMSLib {
  using System.Data;
  using System.Collections.Generic;

  //ST: Start of user block AdditionalNamespaces

  //ST: End of user block AdditionalNamespaces

  /// <summary>
  /// This is an abstraction of the record in the table ProfileFields.
  /// </summary>
  public class ProfileField {
    public const string PROFILE = "ProfileField";
    static int sidTableEvent;
    public static bool IsCacheDirty = false;
    public static int TSCacheUpdated = 0;
    protected short _ProfileID;
    protected short _FieldID;
    protected bool _loaded;
    protected ProfileField() { }

    /// <summary>
    /// Any table event, including this process's own inserts and deletes, marks the cache dirty so
    /// the next read of All reloads it.
    /// </summary>
    static ProfileField() {
      TableChanged += (sid, info) => { IsCacheDirty = true; };
    }

    /// <summary>
    /// Loads the object from an instance of DataRow pulled from the database.
    /// </summary>
    public virtual void LoadFrom(DataRow dr) {
      _ProfileID = (short)dr[0];
      _FieldID = (short)dr[1];
    }

    /// <summary>
    /// Loads the object from a firehose data record pulled from the database;
    /// see DMS.QueryRowLite() and DMS.QueryRowsLite().
    /// </summary>
    public virtual void LoadFrom(List<object> dr) {
      _ProfileID = (short)dr[0];
      _FieldID = (short)dr[1];
    }

    /// <summary>
    /// Inserts a new record in the ProfileFields table.
    /// </summary>
    public ProfileField(int profileid, int fieldid) {
      _ProfileID = (short)profileid;
      _FieldID = (short)fieldid;
      DMS.Exec("INSERT INTO ProfileFields (ProfileID,FieldID) VALUES ('{0}','{1}')", _ProfileID, _FieldID);
      // The leading code says what happened: 1 for an insert, 2 for clearing the table, 3 for a
      // delete. Listeners parse the key pairs after it.
      DMS.FireEvent(SIDTableEvent, "1,ProfileID,{0};FieldID,{1}", _ProfileID, _FieldID, 0);
      // New rows are added only to a cache that is already filled; an empty cache fills from the
      // database on first read.
      lock (all) if (all.Count > 0) all.Add(this);
    }

    private static List<ProfileField> all = new List<ProfileField>();
    private static Dictionary<int, ProfileField> byid = new Dictionary<int, ProfileField>();
    public static ProfileField ByProfileAndField(short profileid,  short fieldid) {
      var dr = DMS.QueryRowLite("SELECT ProfileID,FieldID FROM ProfileFields WHERE ProfileID='{0}' AND FieldID='{1}'", profileid, fieldid);
      ProfileField n = null;
      if (dr != null) { n = new ProfileField(); n.LoadFrom(dr); }
      return n;
    }

    public static event DMSEventHandler TableChanged {
      add { DMS.Signup(SIDTableEvent, null, value); }
      remove { DMS.Unsignup(SIDTableEvent, null, value); }
    }

    public static int SIDTableEvent {
      get {
        // The event ID is fetched once and then kept; zero means it has not been looked up yet.
        if (sidTableEvent == 0) sidTableEvent = DMS.EventID("Table.ProfileField");
        return sidTableEvent;
      }
    }

    public static void DeleteAll() {
      DMS.Exec("DELETE FROM ProfileFields");
      // The cache is cleared under the same lock that All holds while filling it.
      lock (all) all.Clear();
      DMS.FireEvent(SIDTableEvent, "2");
    }

    /// <summary>
    /// Deletes the table records that have the given index values.
    /// </summary>
    public static void DeleteByProfileAndField(short profileid, short fieldid) {
      DMS.Exec("DELETE FROM ProfileFields WHERE ProfileID='{0}' AND FieldID='{1}'", profileid, fieldid);
      DMS.FireEvent(SIDTableEvent, "3,ProfileID,{0};FieldID,{1}", profileid, fieldid, 0);
    }

    /// <summary>
    /// Returns the value of the _ProfileID field. This is a primary key field.
    /// </summary>
    public short ProfileID { get { return _ProfileID; } }

    /// <summary>
    /// Returns the value of the _FieldID field. This is a primary key field.
    /// </summary>
    public short FieldID { get { return _FieldID; } }

    public static List<ProfileField> All {
      get {
        lock (all) {
          if (IsCacheDirty) {
            // Dirty means the cache is thrown away and refilled from the database in this same
            // call.
            all.Clear(); IsCacheDirty = false;
          }
          if (all.Count == 0) {
            var dt = DMS.Query("SELECT ProfileID,FieldID FROM ProfileFields");
            foreach (DataRow dr in dt.Rows) {
              var n = new ProfileField(); n.LoadFrom(dr);
              all.Add(n);
            }
            dt.Dispose();
            TSCacheUpdated = DMS.TSNow;
          }
        }
        // The returned list is the shared cache, so callers who change it change what everyone
        // sees.
        return all;
      }
    }
  }
}
