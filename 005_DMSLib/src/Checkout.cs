namespace DMSLib {
  using System;
  using System.Data;
  using System.Collections.Generic;
  using System.Linq;

  // ST: Start of user block AdditionalNamespaces
  // ST: End of user block AdditionalNamespaces

  /// <summary>
  /// This is an abstraction of the record in the table Checkouts.
  /// </summary>
  public class Checkout {
    public const string PROFILE = "Checkout";
    protected int _DocumentID;
    protected short _UserID;
    protected int _TStamp;
    protected string _Comments;
    protected bool _loaded;
    protected Checkout() { }

    /// <summary>
    /// Loads the object from an instance of DataRow pulled from the database.
    /// </summary>
    public virtual void LoadFrom(DataRow dr) {
      _DocumentID = (int)dr[0];
      _UserID = (short)dr[1];
      _TStamp =   (int)dr[2];
      _Comments = (string)dr[3];
    }

    /// <summary>
    /// Loads the object from a firehose data record pulled from the database;
    /// see DMS.QueryRowLite() and DMS.QueryRowsLite().
    /// </summary>
    public virtual void LoadFrom(List<object> dr) {
      _DocumentID = (int)dr[0];
      _UserID =     (short)dr[1];
      _TStamp =       (int)dr[2];
      _Comments =  (string)dr[3];
    }

    /// <summary>
    /// Inserts a new record in the Checkouts table.
    /// </summary>
    public Checkout(int documentid, int userid,  string comments) {
      _DocumentID = documentid; _UserID = (short)userid;
      _Comments = comments;
      // The timestamp comes from the library clock at insert time, never from the caller.
      _TStamp = DMS.TSNow;
      // Only the comment is escaped; the other values are numbers and cannot hold a quote.
      DMS.Exec("INSERT INTO Checkouts (DocumentID,UserID,TStamp,Comments) VALUES ('{0}','{1}','{2}','{3}')", _DocumentID, _UserID, _TStamp, SqlText(_Comments));
    }

    private static string SqlText(string s) {
      // Doubling single quotes lets the text sit inside the quoted SQL literal; null passes
      // through as null.
      return s == null ? null : s.Replace("'", "''");
    }

    /// <summary>
    /// Returns the value of the _DocumentID field. This is a primary key field.
    /// </summary>
    public int DocumentID { get { return _DocumentID; } }

    /// <summary>
    /// Deletes the table records that have the given index values.
    /// </summary>
    public static void DeleteByDocumentID( int val) {
      // This deletes every checkout of the document, whoever holds it.
      DMS.Exec("DELETE FROM Checkouts WHERE DocumentID='{0}'", val);
    }

    /// <summary>
    /// Returns a Checkout object corresponding to the row with the specified key,
    /// or null if no such row exists in the database.
    /// </summary>
    public static Checkout ByDocumentID( int val) {
      var dr = DMS.QueryRowLite("SELECT DocumentID,UserID,TStamp,Comments FROM Checkouts WHERE DocumentID='{0}'", val);
      Checkout result = null;
      if (dr != null) { result = new Checkout();  result.LoadFrom(dr); }
      return result;
    }

    /// <summary>
    /// Returns the value of the _UserID field. This is a primary key field.
    /// </summary>
    public short UserID { get { return _UserID; } }

    /// <summary>
    /// Returns the value of the _TStamp field.
    /// </summary>
    public int TStamp { get { return _TStamp; } }

    /// <summary>
    /// Returns the value of the _Comments field.
    /// </summary>
    public string Comments { get { return _Comments; } }

    public override string ToString() {
      // A null comment throws here; quotes and newlines are blanked so the output stays one CSV
      // line.
      var comments =  Comments.Replace('"', ' ').Replace('\n', ' ');
      return String.Format("{0},{1},{2},\"{3}\"", DocumentID, UserID, TStamp, comments);
    }
  }
}
