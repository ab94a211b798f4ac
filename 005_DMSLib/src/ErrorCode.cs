namespace DMSLib {
using System;
using System.Collections.Generic;
using System.Data;

/// <summary>
/// A record of the ErrorCodes table: the name and message of an error a document can be in.
/// Registering a name that is already there keeps its ID and takes the new message, so an FSM can
/// be registered again.
/// </summary>
public class ErrorCode
{
	public const string PROFILE = "ErrorCode";

	protected short  _ID;
	protected string _Name;
	protected string _Message;

	protected ErrorCode() { }

	public virtual void LoadFrom(DataRow dr)
	{
		_ID      = (short) dr[0];
		_Name    = (string)dr[1];
		_Message = (string)dr[2];
	}

	/******** NEW OBJECT CONSTRUCTOR **************/

	public ErrorCode(string name, string message)
	{
		_Name    = name;
		_Message = message;

		ErrorCode old = ByName(name);
		if (old != null)
		{
			_ID = old._ID;
			DMS.Exec("UPDATE ErrorCodes SET Message='{0}' WHERE ID={1}", _Message.SqlEscape(), _ID);
			old._Message = message;
			return;
		}
		_ID = (short)DMS.ExecInsert("INSERT INTO ErrorCodes (Name,Message) VALUES ('{0}','{1}')", _Name.SqlEscape(), _Message.SqlEscape());

		// update cache, if populated
		lock (all)
		if (all.Count > 0)
		{
			all.Add(this);
			byid.Add(_ID, this);
			byname.Add(_Name, this);
		}
	}

	public short  ID { get { return _ID; } }
	public string Name { get { return _Name; } }
	public string Message { get { return _Message; } }

	static List<ErrorCode>               all = new List<ErrorCode>();
	static Dictionary<int, ErrorCode>    byid = new Dictionary<int, ErrorCode>();
	static Dictionary<string, ErrorCode> byname = new Dictionary<string, ErrorCode>(StringComparer.OrdinalIgnoreCase);

	/// <summary>
	/// Returns a cached list of all ErrorCodes
	/// </summary>
	public static List<ErrorCode> All
	{
		get
		{
			lock (all) // whatever thread runs first populates cache
			if (all.Count == 0)
			{
				byid.Clear();
				byname.Clear();

				using (DataTable dt = DMS.Query("SELECT ErrorCodes.ID,Name,Message FROM ErrorCodes"))
				foreach (DataRow dr in dt.Rows)
				{
					ErrorCode e = new ErrorCode();
					e.LoadFrom(dr);
					all.Add(e);
					byid.Add(e._ID, e);
					byname.Add(e._Name, e);
				}
			}
			return all;
		}
	}

	public static ErrorCode ByID(short id)
	{
		ErrorCode e = null;
		if (id > 0 && All.Count > 0)
			lock (all) byid.TryGetValue(id, out e);
		return e;
	}

	public static ErrorCode ByName(string name)
	{
		ErrorCode e = null;
		if (!String.IsNullOrEmpty(name) && All.Count > 0)
			lock (all) byname.TryGetValue(name, out e);
		return e;
	}

	public override string ToString()
	{
		return Name;
	}
}

public class ErrorCodeSet
{
	public ErrorCode this[short id]
	{
		get { return ErrorCode.ByID(id); }
	}

	public ErrorCode this[string name]
	{
		get { return ErrorCode.ByName(name); }
	}
}

}
