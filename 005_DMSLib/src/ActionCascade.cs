namespace DMSLib {
  using System.Data;
  using System.Collections.Generic;

  // ST: Start of user block AdditionalNamespaces
  // ST: End of user block AdditionalNamespaces

  /// <summary>
  /// This is an abstraction of the record in the table ActionCascades.
  /// </summary>
  public class ActionCascade {
    /// <summary>
    /// The key is made of all three columns: relation type, action and direction.
    /// </summary>
    public const string PROFILE = "ActionCascade";
    protected short _RelationType;
    protected short _ActionID;
    protected short _Dir;
    protected bool _loaded;
    protected ActionCascade() { }

    /// <summary>
    /// Loads the object from an instance of DataRow pulled from the database.
    /// </summary>
    public virtual void LoadFrom(DataRow dr) {
      _RelationType = (short)dr[0];
      _ActionID = (short)dr[1];
      _Dir = (short)dr[2];
    }

    /// <summary>
    /// Loads the object from a firehose data record pulled from the database;
    /// see DMS.QueryRowLite() and DMS.QueryRowsLite().
    /// </summary>
    public virtual void LoadFrom(List<object> dr) {
      _RelationType = (short)dr[0];
      _ActionID = (short)dr[1];
      _Dir = (short)dr[2];
    }

    /// <summary>
    /// Inserts a new record in the ActionCascades table.
    /// </summary>
    public ActionCascade(int relationtype, int actionid, int dir) {
      _RelationType = (short)relationtype;
      _ActionID = (short)actionid;
      _Dir = (short)dir;
      lock (all) {
        DMS.Exec("INSERT INTO ActionCascades (RelationType,ActionID,Dir) VALUES ('{0}','{1}','{2}')", _RelationType, _ActionID, _Dir);
        // The new row is appended only to a cache that is already filled; an empty cache loads
        // everything from the table on the next read of All.
        if (all.Count > 0) all.Add(this);
      }
    }

    private static List<ActionCascade> all = new List<ActionCascade>();
    private static Dictionary<int, ActionCascade> byid = new Dictionary<int, ActionCascade>();

    /// <summary>
    /// Only this process's cache is cleared; no event tells other processes.
    /// </summary>
    public static void DeleteAll() {
      lock (all) {
        DMS.Exec("DELETE FROM ActionCascades");
        all.Clear();
      }
    }

    /// <summary>
    /// Returns the value of the _RelationType field. This is a primary key field.
    /// </summary>
    public short RelationType { get { return _RelationType; } }

    /// <summary>
    /// Returns the value of the _ActionID field. This is a primary key field.
    /// </summary>
    public short ActionID { get { return _ActionID; } }

    /// <summary>
    /// Returns the value of the _Dir field. This is a primary key field.
    /// </summary>
    public short Dir { get { return _Dir; } }

    public static List<ActionCascade> All {
      get {
        lock (all) {
          // An empty table leaves the cache empty, so every read of All queries the database
          // again.
          if (all.Count == 0) {
            var dt = DMS.Query("SELECT RelationType,ActionID,Dir FROM ActionCascades");
            foreach (DataRow dr in dt.Rows) {
              var n = new ActionCascade(); n.LoadFrom(dr);
              all.Add(n);
            }
            dt.Dispose();
          }
        }
        // Callers receive the shared list itself and must not change it.
        return all;
      }
    }
  }
}
