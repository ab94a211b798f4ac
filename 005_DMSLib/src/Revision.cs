// This is an abstraction of the record in the table Revisions.
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;

//ST: Start of user block AdditionalNamespaces

//ST: End of user block AdditionalNamespaces

namespace DMSLib {
  /// <summary>
  /// Rows are keyed by document and revision number; the constructor both builds the object and
  /// inserts its row.
  /// </summary>
  public class Revision {
    public const string PROFILE = "Revision";
    protected int _DocumentID;
    protected short _RevNo;
    protected int _Bytes;
    protected short _UserID;
    protected string _Comments;
    protected int _TStamp;
    protected bool _loaded;
    protected Revision() { }

    /// <summary>
    /// Loads the object from an instance of DataRow pulled from the database.
    /// </summary>
    public virtual void LoadFrom(DataRow dr) {
      _DocumentID = (int)dr[0];  _RevNo =     (short)dr[1];  _Bytes =     (int)dr[2];
      // The position order here is DocumentID, RevNo, Bytes, UserID, Comments, TStamp and must
      // match the selected columns.
      _UserID =     (short)dr[3]; _Comments =  (string)dr[4];  _TStamp =     (int)dr[5];
    }

    /// <summary>
    /// Loads the object from a firehose data record pulled from the database;
    /// see DMS.QueryRowLite() and DMS.QueryRowsLite().
    /// </summary>
    public virtual void LoadFrom(List<object> dr) {
      _DocumentID = (int)dr[0];  _RevNo =     (short)dr[1];  _Bytes =     (int)dr[2];
      _UserID =     (short)dr[3];  _Comments =  (string)dr[4];  _TStamp =     (int)dr[5];
    }

    /// <summary>
    /// Inserts a new record in the Revisions table.
    /// </summary>
    public Revision( int documentid, int revno, int bytes, int userid, string comments, int tstamp) {
      // RevNo and UserID keep only their low 16 bits, so values above 32767 are stored as
      // different numbers.
      _DocumentID = documentid;  _RevNo = (short)revno;  _Bytes = bytes;  _UserID = (short)userid;
      _Comments = comments;
      _TStamp = tstamp;
      // Unlike Checkout, the timestamp is supplied by the caller and stored as given.
      DMS.Exec("INSERT INTO Revisions (DocumentID,RevNo,Bytes,UserID,Comments,TStamp) VALUES ('{0}','{1}','{2}','{3}','{4}','{5}')", _DocumentID, _RevNo, _Bytes, _UserID, SqlText(_Comments), _TStamp);
    }

    private static string SqlText(string s) {
      return s == null ? null : s.Replace("'", "''");
    }

    /// <summary>
    /// Returns the value of the _DocumentID field. This is a primary key field.
    /// </summary>
    public int DocumentID { get { return _DocumentID; } }

    /// <summary>
    /// Returns the value of the _RevNo field. This is a primary key field.
    /// </summary>
    public short RevNo { get { return _RevNo; } }

    /// <summary>
    /// Returns the value of the _Bytes field.
    /// </summary>
    public int Bytes { get { return _Bytes; } }

    /// <summary>
    /// Returns the value of the _UserID field.
    /// </summary>
    public short UserID { get { return _UserID; } }

    /// <summary>
    /// Returns the value of the _Comments field.
    /// </summary>
    public string Comments { get { return _Comments; } }

    /// <summary>
    /// Returns the value of the _TStamp field.
    /// </summary>
    public int TStamp { get { return _TStamp; } }

    public override string ToString() {
      // A null comment throws; quotes and newlines are blanked so each revision prints as one CSV
      // line.
      var comments =  Comments.Replace('"', ' ').Replace('\n', ' ');
      return String.Format("{0},{1},{2},{3},{4},\"{5}\"", DocumentID, RevNo, Bytes, UserID,  TStamp,  comments);
    }

    /// <summary>
    /// Returns a Revision object corresponding to the row with the specified key,
    /// or null if no such row exists in the database.
    /// </summary>
    [UsingColumn("Revisions", "DocumentID,RevNo")]
    public static Revision ByRevNo( int docid,  short revno) {
      // The whole row is selected with *, so the loader's positional reads depend on the table's
      // column order.
      var dr = DMS.QueryRow("SELECT * FROM REVISIONS WHERE DocumentID={0} AND RevNo={1}", docid, revno);
      if (dr == null) return null;
      var result = new Revision();  result.LoadFrom(dr);
      return result;
    }
  }
}
