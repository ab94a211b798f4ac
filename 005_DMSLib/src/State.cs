/*
 * Holds each row of the States table as a State object, loaded one at a time or all at once. One
 * shared cache holds a list plus an ID map and a name map, and the lock on the list guards all
 * three. All fills that cache on first use, and ByID and ByName go through All. The constructor
 * inserts a row and adds it to the cache only if the cache is already filled. Enter and leave
 * events resolve their IDs from the state's name, and a subscription is refused unless the row
 * enables that event.
 */
namespace DMSLib {
using System;
using System.Collections.Generic;
using System.Data;

public class State : IEquatable<State>
{
	public const string PROFILE = "State";

    /// <summary>
    /// The numbers match the thousands digit of the ID ranges that IsError, IsUQueue and IsWorking
    /// test.
    /// </summary>
    public enum EKind
    {
        MQueue = 1,
        Error = 2,
        Done = 4,
        Working = 5,
        UQueue = 3,
        Any = 0
    }

	protected short  _ID;
	protected string _Name;
	protected string _FriendlyName;
	protected string _Description;
	protected short  _FallbackID;
	protected int    _FallbackDelay;
	protected bool   _EnterEvent;
	protected bool   _ExitEvent;

	// internals
	protected bool _loaded = false;

	/// <summary>
	/// Event ID caches for this instance; 0 means the ID has not been fetched yet.
	/// </summary>
	private   int    sidEnterEvent = 0;  // cache
	private   int    sidExitEvent = 0;  // cache

	protected State() {}

	public virtual void LoadFrom(DataRow dr)
	{
		// The column order must match the SELECT in Load and All; a DBNull or a type other than
		// the cast target throws InvalidCastException.
		_ID            = (short)dr[0];
		_Name          = (string)dr[1];
		_FriendlyName  = (string)dr[2];
		_Description   = (string)dr[3];
		_FallbackID    = (short) dr[4];
		_FallbackDelay = (int)   dr[5];
		_EnterEvent    = (bool)  dr[6];
		_ExitEvent     = (bool)  dr[7];
	}

	public virtual void LoadFrom(List<object> dr)
	{
		_ID            = (short)dr[0];
		_Name          = (string)dr[1];
		_FriendlyName  = (string)dr[2];
		_Description   = (string)dr[3];
		_FallbackID    = (short) dr[4];
		_FallbackDelay = (int)   dr[5];
		_EnterEvent    = (bool)  dr[6];
		_ExitEvent     = (bool)  dr[7];
	}

	/******** LAZY CONSTRUCTOR **************/

	private State(short id)
	{
		// Only the ID is set; the other fields stay at their defaults until Load runs.
		_ID = id;
	}


	public virtual bool Load()
	{
		// With no matching row, Load returns false and _loaded stays false, so every later getter
		// queries again and returns the default values.
		if (_loaded) return true;

		List<object> dr = DMS.QueryRowLite("SELECT States.ID,Name,FriendlyName,Description,FallbackID,FallbackDelay,EnterEvent,ExitEvent FROM States WHERE States.ID={0}", _ID);
		if (dr == null) return false;

		LoadFrom(dr);
		_loaded = true;
		return true;
	}

	/******** NEW OBJECT CONSTRUCTOR **************/

	/// <summary>
	///  Creates a new state and inserts it in the database
	/// </summary>
	public State(int id, string name, string friendlyname, 
		string description, int fallbackid, int fallbackdelay, 
		bool enterevent, bool exitevent)
	{
		// The caller supplies the ID, which is narrowed to short, instead of taking one from the
		// database.
		_ID             = (short) id;
		_Name           = name;
		_FriendlyName	= friendlyname;
		_Description    = description;
		_FallbackID     = (short) fallbackid;
		_FallbackDelay  = fallbackdelay;
		_EnterEvent		= enterevent;
		_ExitEvent		= exitevent;

		// Every value is quoted, numbers and booleans included; only the strings go through
		// SqlEscape.
		DMS.Exec("INSERT INTO States (ID,Name,FriendlyName,Description,FallbackID,FallbackDelay,EnterEvent,ExitEvent) VALUES ('{0}','{1}','{2}','{3}','{4}','{5}','{6}','{7}')",
			_ID, _Name.SqlEscape(),_FriendlyName.SqlEscape(),_Description.SqlEscape(),_FallbackID,_FallbackDelay,
				_EnterEvent,_ExitEvent);

		// update cache, if populated
		lock(all)
		{
			// An empty cache is left empty so the next All reloads it with this row. A name that
			// is already cached, ignoring case, makes byname.Add throw after the insert.
			if(all.Count > 0) all.Add(this);
			if (byid.Count > 0) byid.Add(_ID, this);
			if (byname.Count > 0) byname.Add(_Name, this);
		}
	}


	/// <summary>
	/// The lock on all also guards byid and byname; byname ignores case, so "Done" and "done" share
	/// one key.
	/// </summary>
	static List<State>                 all = new List<State>();
	static Dictionary<int, State>      byid = new Dictionary<int,State>();
	static Dictionary<string, State>   byname = new Dictionary<string,State>(StringComparer.OrdinalIgnoreCase);


	/// <summary>
	///  Deletes all states in the database and empties the cache.
	/// </summary>
	public static void DeleteAll()
	{
		DMS.Exec("DELETE FROM States");

		lock(all)
		{
			all.Clear();
			byid.Clear();
			byname.Clear();
		}
	}



	/// <summary>
	/// Each getter, ID included, calls Load first, so reading any property may cost one database
	/// query.
	/// </summary>
	public short  ID { get { Load(); return _ID; } }
	public string Name { get { Load(); return _Name; } }
	public string FriendlyName { get { Load(); return _FriendlyName; } }
	public string Description { get { Load(); return _Description; } }
	public short  FallbackID { get { Load(); return _FallbackID; } }
	public int    FallbackDelay { get { Load(); return _FallbackDelay; } }
	public bool   EnterEvent { get { Load(); return _EnterEvent; } }
	public bool   ExitEvent { get { Load(); return _ExitEvent; } }


    public static State ByID(short id)
    {
        State s = null;
        // All.Count forces the cache to fill; an id of 0 or below, or an empty table, returns
        // null.
        if (id > 0 && All.Count > 0)
            lock(all) byid.TryGetValue(id, out s);
        return s;
    }

    public static State ByName(string name)
    {
        State s = null;
        if (!String.IsNullOrEmpty(name) && All.Count > 0)
            lock(all) byname.TryGetValue(name, out s);
        return s;
    }

	/// <summary>
	/// Returns a cached list of all States
	/// </summary>
	public static List<State> All
	{
		get
		{
			// The lock covers only the fill. The shared list is returned and read by callers
			// outside the lock.
			lock(all) // whatever thread runs first populates cache
			if (all.Count == 0)
			{
				byid.Clear();
				byname.Clear();

				using (DataTable dt = DMS.Query("SELECT States.ID,Name,FriendlyName,Description,FallbackID,FallbackDelay,EnterEvent,ExitEvent FROM States"))
				foreach (DataRow dr in dt.Rows)
				{
					State s = new State();
					s.LoadFrom(dr);
					s._loaded = true;
					all.Add(s);
					byid.Add(s._ID, s);
					byname.Add(s._Name, s);
				}
			}

			return all;
		}
	}

	/// <summary>
	/// For example, 5012 is in 5000–5999 and returns true, while 4999 returns false.
	/// </summary>
	public static bool IsWorking(int id)
	{
		return (id >= 5000 && id <= 5999);
	}

	public static bool IsError(int id)
	{
		return (id >= 2000 && id <= 2999);
	}
	
	public static bool IsUQueue(int id)
	{
		return (id >= 3000 && id <= 3999);
	}


	public int SIDEnterEvent
	{
		get
		{
			// For a state named X, the event name is "Enter.X".
			if (sidEnterEvent == 0)
				sidEnterEvent = DMS.EventID(string.Format("Enter.{0}", Name));
			return sidEnterEvent;
		}
	}

	public int SIDExitEvent
	{
		get
		{
			if (sidExitEvent == 0)
				sidExitEvent = DMS.EventID(string.Format("Leave.{0}", Name));
			return sidExitEvent;
		}
	}
	
	public event DMSEventHandler Entered
	{
		add
		{
			// Adding a handler throws when the row's EnterEvent flag is false; removing one does
			// no such check.
			if (!this.EnterEvent)
				throw new Exception(string.Format("State {0} does not have the Enter event enabled", this.Name));
			DMS.Signup(this.SIDEnterEvent, null, value);
		}
		remove
		{
			DMS.Unsignup(this.SIDEnterEvent, null, value);
		}
	}
	
	public event DMSEventHandler Exited
	{
		add
		{
			if (!this.ExitEvent)
				throw new Exception(string.Format("State {0} does not have the Exit event enabled", this.Name));
			DMS.Signup(this.SIDExitEvent, null, value);
		}
		remove
		{
			DMS.Unsignup(this.SIDExitEvent, null, value);
		}
	}
	
	#region IEquatable<State> Members
	
	/// <summary>
	/// Equality and hash both use only ID, so two instances for the same row are equal.
	/// </summary>
	public bool Equals(State other)
	{
		return other != null && this.ID == other.ID;
	}
	
	public override bool Equals(object obj)
	{
		return this.Equals(obj as State);
	}

	public override int GetHashCode()
	{
		return ID.GetHashCode();
	}

	/// <summary>
	/// Returns the state's name
	/// </summary>
	public override string ToString()
	{
		return Name;
	}

	#endregion
}

}
