namespace DMSLib {
using System;
using System.Collections.Generic;
using System.Data;

/// <summary>
/// A record of the Documents table, the base of every document profile. Subclasses read columns
/// 0 to 12 through base.LoadFrom and their own from 13 on. ByID hands back an unloaded object that
/// loads on first use; the setters write their column at once.
/// </summary>
public class Document
{
	public const string PROFILE = "Document";

	//	 0	   1	 2		3		4		 5	  6		7	  8			9	  10	 11		12
	// "Documents.ID,FolderID,AuthorID,Revision,ProfileID,Name,Modified,Created,IsCheckedOut,Bytes,StateID,ErrorCode,IsDirty"
	protected const string COLUMNS = "Documents.ID,FolderID,AuthorID,Revision,ProfileID,Name,Modified,Created,IsCheckedOut,Bytes,StateID,ErrorCode,IsDirty";

	protected int    _ID;
	protected int    _FolderID;
	protected short  _AuthorID;
	protected short  _Revision;
	protected short  _ProfileID;
	protected string _Name;
	protected int    _Modified;
	protected int    _Created;
	protected bool   _IsCheckedOut;
	protected int    _Bytes;
	protected short  _StateID;
	protected short  _ErrorCode;
	protected bool   _IsDirty;

	// internals
	protected bool _loaded = false;

	protected Document() { }

	/******** LAZY CONSTRUCTOR **************/

	private Document(int id)
	{
		_ID = id;
	}

	public virtual void LoadFrom(DataRow dr)
	{
		Read(dr.ItemArray);
	}

	public virtual void LoadFrom(List<object> dr)
	{
		Read(dr);
	}

	private void Read(IList<object> dr)
	{
		_ID           = (int)   dr[0];
		_FolderID     = (int)   dr[1];
		_AuthorID     = (short) dr[2];
		_Revision     = (short) dr[3];
		_ProfileID    = (short) dr[4];
		_Name         = (string)dr[5];
		_Modified     = (int)   dr[6];
		_Created      = (int)   dr[7];
		_IsCheckedOut = (bool)  dr[8];
		_Bytes        = (int)   dr[9];
		_StateID      = (short) dr[10];
		_ErrorCode    = (short) dr[11];
		_IsDirty      = (bool)  dr[12];
	}

	public virtual bool Load()
	{
		if (_loaded) return true;

		List<object> dr = DMS.QueryRowLite("SELECT " + COLUMNS + " FROM Documents WHERE Documents.ID={0}", _ID);
		if (dr == null) return false;

		LoadFrom(dr);
		_loaded = true;
		return true;
	}

	public int    ID { get { return _ID; } }
	public int    FolderID { get { Load(); return _FolderID; } }
	public string Name { get { Load(); return _Name; } }
	public int    Modified { get { Load(); return _Modified; } }
	public int    Created { get { Load(); return _Created; } }
	public int    Bytes { get { Load(); return _Bytes; } }
	public short  ProfileID { get { Load(); return _ProfileID; } }
	public bool   IsDirty { get { Load(); return _IsDirty; } }

	public short AuthorID
	{
		get { Load(); return _AuthorID; }
		set { DMS.Exec("UPDATE Documents SET AuthorID={0} WHERE ID={1}", value, _ID); _AuthorID = value; }
	}

	public short Revision
	{
		get { Load(); return _Revision; }
		set { DMS.Exec("UPDATE Documents SET Revision={0} WHERE ID={1}", value, _ID); _Revision = value; }
	}

	public short StateID
	{
		get { Load(); return _StateID; }
		set { DMS.Exec("UPDATE Documents SET StateID={0} WHERE ID={1}", value, _ID); _StateID = value; }
	}

	public short ErrorCode
	{
		get { Load(); return _ErrorCode; }
		set { DMS.Exec("UPDATE Documents SET ErrorCode={0} WHERE ID={1}", value, _ID); _ErrorCode = value; }
	}

	public bool IsCheckedOut
	{
		get { Load(); return _IsCheckedOut; }
		set { DMS.Exec("UPDATE Documents SET IsCheckedOut='{0}' WHERE ID={1}", value, _ID); _IsCheckedOut = value; }
	}

	// These change the column only while it still holds the expected value, so of two clients
	// racing for the same change one gets false.
	public bool SetIsCheckedOut(bool from, bool to)
	{
		if (DMS.Exec("UPDATE Documents SET IsCheckedOut='{0}' WHERE ID={1} AND IsCheckedOut='{2}'", to, _ID, from) == 0)
			return false;
		_IsCheckedOut = to;
		return true;
	}

	public bool SetStateID(short from, short to)
	{
		if (DMS.Exec("UPDATE Documents SET StateID={0} WHERE ID={1} AND StateID={2}", to, _ID, from) == 0)
			return false;
		_StateID = to;
		return true;
	}

	public bool SetIsDirty(bool from, bool to)
	{
		if (DMS.Exec("UPDATE Documents SET IsDirty='{0}' WHERE ID={1} AND IsDirty='{2}'", to, _ID, from) == 0)
			return false;
		_IsDirty = to;
		return true;
	}

	/// <summary>
	/// The document with this ID, unloaded, or null if there is none.
	/// </summary>
	public static Document ByID(int id)
	{
		if (id == 0 || id != DMS.Query<int>("SELECT ID FROM Documents WHERE ID={0}", id)) return null;
		return new Document(id);
	}

	public static Document ByFolderAndName(int idFolder, string name)
	{
		return ByID(DMS.Query<int>("SELECT ID FROM Documents WHERE FolderID={0} AND Name='{1}'", idFolder, name.SqlEscape()));
	}

	public static short GetProfileID(int id)
	{
		return DMS.Query<short>("SELECT ProfileID FROM Documents WHERE ID={0}", id);
	}

	public override string ToString()
	{
		return Name;
	}
}

public class DocumentSet
{
	// Through the cache the application installs, so subclasses come back as their own type.
	public Document this[int id]
	{
		get { return DMS.Cache.GetDocument(id); }
	}
}

}
