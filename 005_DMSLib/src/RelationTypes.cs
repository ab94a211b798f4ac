namespace DMSLib {
  using System;
  using System.Data;
  using System.Collections.Generic;

  //ST: Start of user block AdditionalNamespaces

  //ST: End of user block AdditionalNamespaces

  /// <summary>
  /// This is an abstraction of the record in the table RelationTypes.
  /// </summary>
  public class RelationType {
    public const string PROFILE = "RelationType";
    protected short _ID;
    protected string _Name;
    protected short _SourceType;
    protected short _TargetType;
    protected short _Cardinal;
    protected string _Description;
    protected bool _loaded;
    protected RelationType() { }

    /// <summary>
    /// Loads the object from an instance of DataRow pulled from the database.
    /// </summary>
    public virtual void LoadFrom(DataRow dr) {
      _ID =   (short)dr[0];      _Name =  (string)dr[1];      _SourceType = (short)dr[2];
      _TargetType =   (short)dr[3];      _Cardinal =  (short)dr[4];  _Description =  (string)dr[5];
    }

    /// <summary>
    /// Loads the object from a firehose data record pulled from the database;
    /// see DMS.QueryRowLite() and DMS.QueryRowsLite().
    /// </summary>
    public virtual void LoadFrom(List<object> dr) {
      _ID =   (short)dr[0];      _Name =  (string)dr[1];      _SourceType = (short)dr[2];
      _TargetType =   (short)dr[3];      _Cardinal =  (short)dr[4];      _Description =  (string)dr[5];
    }

    /// <summary>
    /// The constructor is not public by design.
    /// </summary>
    private RelationType(short id) {
      _ID = id;
    }

    public virtual bool Load() {
      if (_loaded) return true;
      var  dr = DMS.QueryRowLite("SELECT RelationTypes.ID,Name,SourceType,TargetType,Cardinal,Description FROM RelationTypes WHERE RelationTypes.ID={0}", _ID);
      // Load returns false when the row is missing and leaves the stub unloaded, so the field
      // getters then return defaults.
      if (dr == null) return false; LoadFrom(dr); _loaded = true;
      return true;
    }

    /// <summary>
    /// Inserts a new record in the RelationTypes table.
    /// </summary>
    public RelationType(string name, int sourcetype, int targettype, int cardinal, string description) {
      _Name = name;  _SourceType = (short)sourcetype;  _TargetType = (short)targettype;  _Cardinal = (short)cardinal;
      _Description = description;
      // The database assigns the ID; it is cast to 16 bits, so IDs above 32767 come back as
      // different values.
      _ID = (short)DMS.ExecInsert("INSERT INTO RelationTypes (Name,SourceType,TargetType,Cardinal,Description) VALUES ('{0}','{1}','{2}','{3}','{4}')", SqlText(_Name), _SourceType, _TargetType, _Cardinal, SqlText(_Description));
      #region Indexing
      lock (all) {
        if (all.Count > 0) all.Add(this);
        // The new row joins the indexes only if the cache is already filled, so the list and both
        // indexes stay in step.
        if (byid.Count > 0) byid.Add(_ID, this);
        // Names are indexed without regard to case; a second name that matches an existing one
        // except for case throws.
        if (byname.Count > 0) byname.Add(_Name, this);
      }
      #endregion
    }

    private static string SqlText(string s) {
      return s == null ? null : s.Replace("'", "''");
    }

    private static List<RelationType> all = new List<RelationType>();
    private static Dictionary<int, RelationType> byid = new Dictionary<int, RelationType>();
    private static Dictionary<string, RelationType> byname = new Dictionary<string, RelationType>(StringComparer.OrdinalIgnoreCase);

    /// <summary>
    /// No change event is fired, so other processes keep their cached copies.
    /// </summary>
    public static void DeleteAll() {
      DMS.Exec("DELETE FROM RelationTypes");
      lock (all) {
        all.Clear();
        byid.Clear();
        byname.Clear();
      }
    }

    /// <summary>
    /// Returns the value of the _ID field. This is a primary key field.
    /// </summary>
    public short ID { get { return _ID; } }

    /// <summary>
    /// Returns the [current] value of the _Name field.
    /// </summary>
    public string Name {
      // Each getter loads the row on first use; rows read through All are already marked loaded
      // and do not hit the database again.
      get { Load();  return _Name; }
    }

    /// <summary>
    /// Returns the [current] value of the _SourceType field.
    /// </summary>
    public short SourceType {
      get { Load();  return _SourceType; }
    }

    /// <summary>
    /// Returns the [current] value of the _TargetType field.
    /// </summary>
    public short TargetType {
      get { Load();  return _TargetType; }
    }

    /// <summary>
    /// Returns the [current] value of the _Cardinal field.
    /// </summary>
    public short Cardinal {
      get { Load();  return _Cardinal; }
    }

    /// <summary>
    /// Returns the [current] value of the _Description field.
    /// </summary>
    public string Description {
      get { Load();  return _Description; }
    }

    public static RelationType ByID(  short id) {
      RelationType n = null;
      // IDs of zero or below are treated as absent without touching the cache.
      if (id > 0 && All.Count > 0) lock (all) byid.TryGetValue(id, out n);
      return n;
    }

    public static RelationType ByName(  string name) {
      RelationType n = null;
      if (!string.IsNullOrEmpty(name) && All.Count > 0) lock (all) byname.TryGetValue(name,  out n);
      return n;
    }

    public static  List<RelationType>
    All {
      get {
        lock (all) {
          if (all.Count == 0) {
            // Both indexes are cleared before the reload so they cannot keep rows that were
            // deleted.
            byid.Clear(); byname.Clear();
            var dt = DMS.Query("SELECT RelationTypes.ID,Name,SourceType,TargetType,Cardinal,Description FROM RelationTypes");
            foreach (DataRow dr in dt.Rows) {
              // Marking the row loaded here stops the getters from querying each cached row again.
              var n = new RelationType(); n.LoadFrom(dr);  n._loaded = true;
              all.Add(n);  byid.Add(n._ID, n);  byname.Add(n._Name, n);
            }
            dt.Dispose();
          }
        }
        return all;
      }
    }
  }

  public class RelationTypeSet {
    /// <summary>
    /// Returns the RelationType object that has the specified primary key values.
    /// </summary>
    public RelationType this[short id] { get { return RelationType.ByID(id); } }
    /// <summary>
    /// Lookup by name ignores case, following the name index.
    /// </summary>
    public RelationType this[string name] { get { return RelationType.ByName(name); } }
  }
}
