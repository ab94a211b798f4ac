/*
 * Holds each row of the Users table as a User object, loaded one at a time or all at once, with
 * the same lock-guarded list and ID and login maps that State uses. All fills the cache on first
 * use, and ByID and ByName go through it. The constructor lets the database assign the ID and adds
 * the user to the cache only if it is filled. Each setter writes its column to the database before
 * it updates the field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

namespace DMSLib
{
public class User
{
	public const string PROFILE = "User";

	protected short	_ID;
	protected string _Login;
	protected string _Fullname;
	protected string _Password;
	protected string _EMail;

	// internals
	protected bool _loaded = false;

	protected User() { }

	public virtual void LoadFrom(DataRow dr)
	{
		// The column order must match the SELECT in Load and All.
		_ID				= (short)dr[0];
		_Login			= (string)dr[1];
		_Fullname		= (string)dr[2];
		_Password		= (string)dr[3];
		_EMail			= (string)dr[4];
	}

	public virtual void LoadFrom(List<object> dr)
	{
		_ID				= (short)dr[0];
		_Login			= (string)dr[1];
		_Fullname		= (string)dr[2];
		_Password		= (string)dr[3];
		_EMail			= (string)dr[4];
	}

	/******** LAZY CONSTRUCTOR **************/

	private User(short id)
	{
		_ID = id;
	}


	public virtual bool Load()
	{
		if (_loaded) return true;

		List<object> dr = DMS.QueryRowLite("SELECT Users.ID,Login,Fullname,Password,EMail FROM Users WHERE Users.ID={0}", _ID);
		if (dr == null) return false;

		LoadFrom(dr);
		_loaded = true;
		return true;
	}

	/******** NEW OBJECT CONSTRUCTOR **************/

	/// <summary>
	///  Creates a new user and inserts it in the database
	/// </summary>
	public User(string login, string fullname, string password, string email)
	{
		_Login    = login;
		_Fullname = fullname; 
		_Password = password; 
		_EMail    = email; 

		// ExecInsert returns the ID the database generated, narrowed to short.
		_ID = (short)DMS.ExecInsert("INSERT INTO Users (Login,Fullname,Password,EMail) VALUES ('{0}','{1}','{2}','{3}')", 
			_Login.SqlEscape(), _Fullname.SqlEscape(), _Password.SqlEscape(), _EMail.SqlEscape());

		// update cache, if populated
		lock (all)
		{
			// An empty cache is left alone, and the next All picks this row up from the database.
			if(all.Count > 0) all.Add(this);
			if (byid.Count > 0) byid.Add(_ID, this);
			if (byname.Count > 0) byname.Add(_Login, this);
		}
	}


	static List<User> all = new List<User>();
	static Dictionary<int, User> byid = new Dictionary<int,User>();
	static Dictionary<string, User> byname = new Dictionary<string,User>(StringComparer.OrdinalIgnoreCase);


	/// <summary>
	///  Deletes all users in the database and empties the cache.
	/// </summary>
	public static void DeleteAll()
	{
		DMS.Exec("DELETE FROM Users");

		// empty cache
		lock (all)
		{
			all.Clear();
			byid.Clear();
			byname.Clear();
		}
	}

	/// <summary>
	///  Deletes a User given its ID and removes it from the cache, if present.
	/// </summary>
	/// <param name="id"></param>
	public static void DeleteByID(short id)
	{
		// When the user is not found, the cache is left as it is and only the row is deleted.
		User u = DMS.Users[id];
		if (u != null)
		lock (all)
		{
			all. Remove(u);
			byid.Remove(u.ID);
			byname.Remove(u.Login);
		}

		DMS.Exec("DELETE FROM Users WHERE ID={0}", id);
	}


	/// <summary>
	/// Unlike the other getters, ID never calls Load, since it is already set.
	/// </summary>
	public short  ID
	{
		get { return _ID; }
	}

	public string Login
	{
		get { Load(); return _Login; }
	}

	public string Fullname
	{
		get { Load(); return _Fullname; }
		set
		{
			// The database is updated first, so the field keeps its old value if Exec throws.
			DMS.Exec("UPDATE Users SET Fullname='{0}' WHERE ID={1}", value.SqlEscape(), _ID);
			_Fullname = value;
		}
	}

	public string Password
	{
		get { Load(); return _Password; }
		set
		{
			DMS.Exec("UPDATE Users SET Password='{0}' WHERE ID={1}", value.SqlEscape(), _ID);
			_Password = value;
		}
	}

	public string EMail
	{
		get { Load(); return _EMail; }
		set
		{
			DMS.Exec("UPDATE Users SET EMail='{0}' WHERE ID={1}", value.SqlEscape(), _ID);
			_EMail = value;
		}
	}

	public static User ByID(short id)
	{
		User u = null;
		// Going through All fills the cache; an id of 0 or below returns null without a query.
		if (id > 0 && All.Count > 0)
			lock (all) byid.TryGetValue(id, out u);
		return u;
	}

	public static User ByName(string name)
	{
		User u = null;
		if (!String.IsNullOrEmpty(name) && All.Count > 0)
			lock (all) byname.TryGetValue(name, out u);
		return u;
	}

	/// <summary>
	///  Gets a thread-safe cached list of all users.
	/// </summary>
	public static List<User> All
	{
		get
		{
			// The first thread to take the lock fills all three collections; byname ignores case
			// when it matches logins.
			lock(all) // whatever thread runs first populates cache
				if (all.Count == 0)
			{
				byid.Clear();
				byname.Clear();

				using (DataTable dt = DMS.Query("SELECT Users.ID,Login,Fullname,Password,EMail FROM Users"))
				foreach (DataRow dr in dt.Rows)
				{
					User u = new User();
					u.LoadFrom(dr);
					u._loaded = true;
					all.Add(u);
					byid.Add(u._ID, u);
					byname.Add(u._Login, u);
				}
			}

			return all;
		}
	}

	public override string ToString()
	{
		// Renders, for example, ID 3 with login "a", name "B C" and mail "d" as 3,a,B C,"d".
		return string.Format("{0},{1},{2},\"{3}\"",ID,Login,Fullname,EMail);
	}
}

/// <summary>
/// Indexers that pass ID and login lookups to User.ByID and User.ByName.
/// </summary>
public class UserSet
{
	public User this[short id]
	{
		get { return User.ByID(id); }
	}

	public User this[string name]
	{
		get { return User.ByName(name); }
	}
}

}
