namespace DMSLib {
  using System.Data;
  using System.Collections.Generic;

  //ST: Start of user block AdditionalNamespaces

  //ST: End of user block AdditionalNamespaces

  /// <summary>
  /// This is an abstraction of the record in the table MiscQs.
  /// </summary>

  public class MiscQ {
    /// <summary>
    /// The loaders read columns by position, so any query feeding them must select DocID then Kind
    /// in that order.
    /// </summary>
    public const string PROFILE = "MiscQ";
    protected int _DocID;
    protected short _Kind;
    protected bool _loaded;
    protected MiscQ() { }

    /// <summary>
    /// Loads the object from an instance of DataRow pulled from the database.
    /// </summary>
    public virtual void LoadFrom(DataRow dr) {
      _DocID = (int)dr[0];
      // The unboxing cast needs the column to arrive as a 16-bit integer; a column of any other
      // type throws InvalidCastException.
      _Kind = (short)dr[1];
    }

    /// <summary>
    /// Loads the object from a firehose data record pulled from the database;
    /// see DMS.QueryRowLite() and DMS.QueryRowsLite().
    /// </summary>
    public virtual void LoadFrom(List<object> dr) {
      _DocID = (int)dr[0];
      _Kind = (short)dr[1];
    }

    /// <summary>
    /// Inserts a new record in the MiscQs table.
    /// </summary>
    public MiscQ(int docid, int kind) {
      _DocID = docid;
      // The cast keeps only the low 16 bits, so a kind above 32767 is stored as a different value.
      _Kind = (short)kind;
      // Creating the object inserts the row; a duplicate key fails in the database, not here.
      DMS.Exec("INSERT INTO MiscQs (DocID,Kind) VALUES ('{0}','{1}')", _DocID, _Kind);
    }

    /// <summary>
    /// Returns a MiscQ object corresponding to the row with the specified key,
    /// or null if no such row exists in the database.
    /// </summary>
    public static MiscQ ByIDAndKind(int docid, short kind) {
      var dr = DMS.QueryRowLite("SELECT DocID,Kind FROM MiscQs WHERE DocID='{0}' AND Kind='{1}'", docid, kind);
      MiscQ n = null;
      if (dr != null) { n = new MiscQ(); n.LoadFrom(dr); }
      return n;
    }

    /// <summary>
    /// Deletes the table record that has the given key values.
    /// </summary>
    public static void DeleteByIDAndKind(int docid, short kind) {
      DMS.Exec("DELETE FROM MiscQs WHERE DocID='{0}' AND Kind='{1}'", docid, kind);
    }

    /// <summary>
    /// Returns the value of the _DocID field. This is a primary key field.
    /// </summary>
    public int DocID { get { return _DocID; } }

    /// <summary>
    /// Deletes the table records that have the given index values.
    /// </summary>
    public static void DeleteByDocID(int val) {
      // This removes every queued kind for the document at once.
      DMS.Exec("DELETE FROM MiscQs WHERE DocID='{0}'", val);
    }

    /// <summary>
    /// Returns the value of the _Kind field. This is a primary key field.
    /// </summary>
    public short Kind { get { return _Kind; } }
    // Prevent instantiation
    public static class Kinds {
      /// <summary>
      /// These values are stored in the Kind column of queued work, so renumbering one changes the
      /// meaning of rows already queued.
      /// </summary>
      public const short MakeThumbnail = 1;
      public const short MarkDirty = 2;
      public const short CleanDirty = 3;
      public const short ComputeHashstring = 4;
      public const short ReIndexParts = 5;
    }
  }
}
