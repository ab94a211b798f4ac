/*
 * Keeps a process-wide cache of loaded documents, keyed by id, where each entry lives 300 ms from
 * creation. GetDocument serves a live entry whose data has the requested type, and otherwise
 * builds one through MakeDocument, which calls a static ByID method by reflection. A 5-second
 * timer runs Scavenge on another thread, so every access to the shared dictionary locks it.
 */
using System;
using System.Collections.Generic;
using System.Timers;
using System.Linq;
using Atom;
using DMSLib;

namespace NorleFen {
	public class Cache : IDMSCache {

		#region Cache Object Structure

		/// <summary>
		/// Expiry is fixed when the item is made, so reads never extend an entry past 300 ms.
		/// </summary>
		private class CachItem {
			public object Data;
			public readonly DateTime TSExpiry = DateTime.Now + TimeSpan.FromMilliseconds( 300 );

			public bool IsExpired {
				get {
					return TSExpiry < DateTime.Now;
				}
			}

		}

		static private Timer sTimer;

		static Cache() {
			MEnt.DoInit();
			sTimer = new Timer( 5000 );
			sTimer.Elapsed += new ElapsedEventHandler( Scavenge );
			sTimer.Start();
			// Stops the timer when the process exits, so Scavenge no longer fires during shutdown.
			AppDomain.CurrentDomain.ProcessExit += delegate {
				sTimer.Enabled = false;
			};
		}

		#endregion

		#region Cache Data 

		private static Dictionary<int, CachItem> sCache = new Dictionary<int, CachItem>();

		#endregion

		public Document GetDocument( int id ) {
			return GetDocument<Document>( id );
		}

		public T GetDocument<T>(int id) where T: Document {
			CachItem item = null;
			lock ( sCache ) {
				// A stored null never passes the type test, so an id that produced no document is
				// rebuilt on every call. Because the key is only the id, asking for a different T
				// replaces the entry. MakeDocument runs inside the lock, so other lookups and the
				// scavenger wait for it.
				if ( !sCache.TryGetValue( id, out item ) || item.IsExpired || !(item.Data is T) ) {
					item = new CachItem() { Data = MakeDocument<T>( id ) };
					sCache[id] = item;
				}
			}
			return item.Data as T;
		}

		public static void Refresh( int id ) {
			lock ( sCache ) {
				sCache.Remove(id);
			}
		}

		private static void Flush() {
			lock ( sCache ) {
				sCache.Clear();
			}
		}

		static void Scavenge( object sender, ElapsedEventArgs e ) {
			KeyValuePair<int, CachItem>[] remove = null;
			lock ( sCache ) {
				// Expired pairs are copied to an array first, because removing from a Dictionary
				// while enumerating it throws.
				remove = sCache.Where( x => x.Value.IsExpired ).ToArray();
				remove.ForEach( x => sCache.Remove( x.Key ) );
			}
		}

		/// <summary>
		/// For T equal to Document, the concrete type comes from the row's ProfileID, and a
		/// ProfileID of 0 yields null. DeclaredOnly skips an inherited ByID, which also yields
		/// null.
		/// </summary>
		public static T MakeDocument<T>( int id) where T: Document {
			Type type = typeof( T );
			if ( type == typeof( Document ) ) {
				short pid = DMS.Query<short>( "SELECT ProfileID FROM Documents WHERE ID = '{0}'", id );
				if ( pid == 0 ) return null;
				type = DMS.GetRegisteredType( pid );
			}
			if ( type == null ) type = typeof( T );
			var method = type.GetMethod( "ByID", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.DeclaredOnly );
			if ( method == null ) return null;
			return (T)method.Invoke( null, new object[] { id } );
		}

	}

}
