/*
 * Holds rows of the Customers table, each a short ID and a name, in a static cache made of a list,
 * an ID dictionary and a case-insensitive name dictionary, all guarded by locking the list. All
 * fills the cache on first use, and again after any Table.Customer event has set IsCacheDirty
 * through the handler the static constructor subscribes. ByID and ByName go through All, so they
 * trigger that reload. Creating a customer inserts its row at once.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DMSLib;

namespace NorleFen {
	// Customers
	public class Customer {
		public const string PROFILE="Customer";

		static short sidUnknown=0;
		public static short Unknown {
            get {
                if (sidUnknown == 0) {
                    // On first use the customer named Unknown is taken from MEnt.Customers, and a
                    // new row is inserted only if none is found there. Its id is then kept in a
                    // static; an id of 0 makes the lookup repeat.
                    Customer cust=MEnt.Customers["Unknown"];  // favor Customer Cache
                    if (cust == null) cust = new Customer("Unknown");
                    sidUnknown = cust.ID;
                }
                return sidUnknown;
            }
        }

        // core row props, FetchAll, cache bust
        static int sidTableEvent = 0;
        public static event DMSEventHandler TableChanged { add { DMS.Signup(SIDTableEvent, null, value); } remove { DMS.Unsignup(SIDTableEvent, null, value); } }
        public static int SIDTableEvent {
            get {
                if (sidTableEvent == 0) sidTableEvent = DMS.EventID("Table.Customer");
                return sidTableEvent;
            }
        }
        public static void DeleteAll() {
            DMS.Exec("DELETE FROM Customers");

            all.Clear();
            byid.Clear();
            byname.Clear();

            DMS.FireEvent(SIDTableEvent, "2");
        }
        public static bool IsCacheDirty = false;
        public static int TSCacheUpdated = 0;

		// members
		protected short _ID;
		protected string _Name;

		protected Customer() { }
		public virtual void LoadFrom(DataRow dr) {
			_ID=(short)dr[0];
			_Name=(string)dr[1];
		}
		public virtual void LoadFrom (List<object> dr) {
			_ID=(short)dr[0];
			_Name=(string)dr[1];
		}
		private Customer(short id) { _ID=id; }
		protected bool _loaded=false;
		public virtual bool Load() {
			if (_loaded) return true;
			List<object> r=DMS.QueryRowLite("SELECT Customers.ID,Name FROM Customers WHERE Customers.ID={0}",_ID);
			if (r==null) return false;
			LoadFrom(r);
			_loaded=true;
			return true;
		}
		
		// Create new ALWAYS Saved
		public Customer(string name) {
			_Name=name;
			
			// The name goes through SqlLiteral before it is placed in the quoted literal, and the
			// new row's id is narrowed to short.
			_ID=(short)DMS.ExecInsert("INSERT INTO Customers (Name) VALUES ('{0}')",SqlLiteral(_Name));

			DMS.FireEvent(SIDTableEvent,"1,{0}",_ID);

			// add to cache, if cache is already loaded
			lock (all) {
				// Each collection is extended only when it is already filled; an empty one picks
				// up the new row on its next reload. A name already in byname, ignoring case,
				// makes Add throw.
				if (all.Count > 0) all.Add(this);
				if (byid.Count > 0) byid.Add(_ID,this);
				if (byname.Count > 0) byname.Add(_Name,this);
			}
		}

		// text placed inside a quoted SQL string literal
		private static string SqlLiteral(string s) {
			// Doubles each single quote, so it's becomes it''s; null is returned unchanged.
			return s == null ? null : s.Replace("'", "''");
		}

		// props
		public short ID { get { return _ID; } }
		public string Name { 
			get { Load(); return _Name; } 
			set {
				DMS.Exec("UPDATE Customers SET Name='{0}' WHERE ID={1}",SqlLiteral(value),_ID);
				_Name=value;
				DMS.FireEvent(SIDTableEvent,"4,Name,{0}",_ID);
			} 
		}		

		// byID
		public static Customer ByID(short id) {
			Customer cust=null;
			// Ids of zero or below return null, and reading All first makes sure the cache is
			// loaded.
			if (id > 0 && All.Count > 0) lock (all) byid.TryGetValue(id,out cust);
			return cust;
		}
		public static Customer ByName(string name) {
			Customer cust=null;
			if (!String.IsNullOrEmpty(name) && All.Count > 0) lock (all) byname.TryGetValue(name,out cust);
			return cust;
		}

		// FetchAll
		static List<Customer> all=new List<Customer>();
		static Dictionary<int,Customer> byid=new Dictionary<int,Customer>();
		static Dictionary<string,Customer> byname=new Dictionary<string,Customer>(StringComparer.OrdinalIgnoreCase);
		public static List<Customer> All {
			get {
				lock (all) {
					// A dirty flag only clears the list; the Count check then clears both
					// dictionaries and reloads everything. If the table is empty the list stays
					// empty, so each read queries again.
					if (IsCacheDirty) { all.Clear(); IsCacheDirty=false; }
					if (all.Count == 0) {
						byid.Clear();
						byname.Clear();

						DataTable dt=DMS.Query("SELECT Customers.ID,Name FROM Customers");
						foreach (DataRow dr in dt.Rows) {
							Customer cust=new Customer();
							cust.LoadFrom(dr);
							// Rows loaded here are marked loaded, so reading Name needs no further
							// query.
							cust._loaded=true;
							all.Add(cust);
							byid.Add(cust._ID,cust);
							byname.Add(cust._Name,cust);
						}
						dt.Dispose();
						TSCacheUpdated=DMS.TSNow;
					}
				}
				return all;
			}
		}
		/// <summary>
		/// Ignores the event id and message; any table event just marks the cache for reload.
		/// </summary>
		static DMSEventHandler bz=delegate(int sid,string msg) { IsCacheDirty=true; };
		static Customer() {
			TableChanged += bz;
		}
	}
}
