/*
 * Collects unrelated extension helpers for type mapping, retries, crash logging, string and
 * thickness handling, and document state. MarkDependentsDirty is the part that changes data: it
 * moves documents to new states according to their profile and then walks their dependents
 * recursively. CSType builds on DbToCSType.
 */
using System;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;

using Atom;
using DMSLib;
using System.Text;

namespace NorleFen {
	public static class MEntExtensions {

		/// <summary>
		/// Enums report their underlying type code, so an int-based enum gives a boxed int 0 rather
		/// than the enum value. Nullable types, custom structs, String, Empty and DBNull all give
		/// null.
		/// </summary>
		public static object Default( this Type type ) {
			switch ( Type.GetTypeCode( type ) ) {
				case TypeCode.Boolean:
					return false;
				case TypeCode.Byte:
					return (byte)0;
				case TypeCode.Char:
					return (char)0;
				case TypeCode.DateTime:
					return new DateTime();
				case TypeCode.Decimal:
					return 0m;
				case TypeCode.Double:
					return 0.0;
				case TypeCode.Int16:
					return (Int16)0;
				case TypeCode.Int32:
					return 0;
				case TypeCode.Int64:
					return 0L;
				case TypeCode.Object:
					return null;
				case TypeCode.SByte:
					return (sbyte)0;
				case TypeCode.Single:
					return 0.0f;
				case TypeCode.String:
					return null;
				case TypeCode.UInt16:
					return (ushort)0;
				case TypeCode.UInt32:
					return (uint)0;
				case TypeCode.UInt64:
					return (ulong)0;
			}
			return null;
		}

		/// <summary>
		/// Runs act and then pred up to 20 times, sleeping 100 ms after each miss and swallowing
		/// exceptions from either. After the 20th miss it returns with no signal, so callers must
		/// check pred again. The worst case waits about 2 s plus run time.
		/// </summary>
		public static void ReattemptUntil( this Action act, Func<bool> pred ) {
			int tries = 0;
			while ( tries < 20 ) {
				try {
					act();
					if ( pred() ) return;
				} catch ( Exception ) {
				}
				System.Threading.Thread.Sleep( 100 );
				++tries;
			}
		}

		public static void WriteToLogFile( this Exception ex, string appname, string appbuild, string usrText ) {
			var time = DateTime.Now;
			string logText = string.Format( "{4} Build {0} Exception Report from {2}\\{3} on {1}\n", 
				appbuild, 
				time.ToString( "yyyy.MMM.dd HH:mm" ), 
				Environment.GetEnvironmentVariable( "COMPUTERNAME" ),
				Environment.GetEnvironmentVariable( "USERNAME" ), 
				appname
				) + ex.ToString();
			// usrText must not be null. Text that trims to empty adds no separator.
			string usr = usrText.Trim();
			if ( usr.Length > 0 ) logText = logText + "\n----------\n" + usr;
			Directory.CreateDirectory( Util.GetLocalFile( "crashlog" ) );
			// File names are stamped to the second and File.WriteAllText overwrites, so two
			// reports in the same second keep only the last.
			var fileName = Util.GetLocalFile( string.Format( "crashlog\\{0}.txt", time.ToString( "yyMMdd.HHmmss" ) ) );
			File.WriteAllText( fileName, logText + "\n" );
		}

		/// <summary>
		/// Uppercases only index n, e.g. ("hello", 2) gives "heLlo". An n outside 0..Length-1
		/// returns s unchanged.
		/// </summary>
		public static string Capitalize( this string s, int n ) {
			if ( n < 0 || n >= s.Length ) return s;
			var sb = new StringBuilder();
			if ( n > 0 ) sb.Append( s.Substring( 0, n ) );
			sb.Append( s.Substring( n, 1 ).ToUpper() );
			sb.Append( s.Substring( n + 1 ) );
			return sb.ToString();
		}

		/// <summary>
		/// Thickness check.  Values within .005" are considered equal
		/// </summary>
		public static bool EqThick( this double a, double b ) {
			return Math.Abs( a - b ) < 0.005;
		}

		/// <summary>
		/// Thickness check.  Values within .005" are considered equal
		/// </summary>
		public static bool EqThick( this float a, float b ) {
			return Math.Abs( a - b ) < 0.005;
		}

		/// <summary>
		/// Converts the field type to the appropriate type on C#
		/// </summary>
		public static Type CSType( this Field field ) {
			var type = field.DataType;
			return DbToCSType( type ) ?? typeof( object );
    }

		public static Type DbToCSType( string type ) {
			// Prefix checks come first, so "varchar(50)" maps to String. The switch is
			// case-sensitive and maps "int?" to Int32. SQL "float" maps to Double and "real" to
			// Single.
			if ( type.StartsWith( "varchar" ) || type.StartsWith( "char" ) || type.StartsWith( "nchar" ) )
				return typeof( String );
			switch ( type ) {
				case "string":
					return typeof( string );
				case "byte?":
				case "byte":
				case "tinyint":
					return typeof( Byte );
				case "short?":
				case "short":
				case "smallint":
					return typeof( Int16 );
				case "boolean":
				case "bool":
				case "bit":
					return typeof( Boolean );
				case "text":
					return typeof( String );
				case "real":
          return typeof( Single );
				case "float?":
				case "float":
					return typeof( Double );
				case "long":
				case "long?":
				case "bigint":
          return typeof( Int64 );
				case "int?":
				case "int":
					return typeof( Int32 );
				case "double?":
				case "double":
					return typeof( Double );
			}
			// Type.GetType ignores case and returns null for unknown names, so direct callers can
			// get null. CSType's ?? turns that null into object.
			try {
				return Type.GetType( type, false, true );
			} catch ( Exception ) {
			}

			return typeof( object );
		}

		/// <summary>
		/// Returns true if the profile is or extends from "Document"
		/// </summary>
		public static bool IsDocumentProfile( this Profile profile ) {
			return profile.Hierarchy.Contains( DMS.Profiles["Document"] );
		}

		/// <summary>
		/// Some document types need to be marked dirty when the downstream objects
		/// change.  
		/// </summary>
		public static bool MarkDependentsDirty( this Document doc, bool iRecurse = false ) {
			// Returns false only for a null or Dead document; every other path returns true.
			if ( doc == null || doc.StateID == S.Dead ) return false;

			var prof = DMS.Profiles[doc.ProfileID];
			// The profile's state change runs before the dependent walk. CADFile documents already
			// in a submitted state, and Completed layouts, return early and leave their dependents
			// untouched.
			switch ( prof.Name ) {
				case "CADFile":
					if ( doc.StateID == S.CADSubmitted || doc.StateID == S.CADModelSubmitted ) return true;
					if ( doc.StateID == S.MatlAssigned || doc.StateID == S.MatlError ||
							doc.StateID == S.CADDamaged || doc.StateID == S.CadOK ) {
						DMS.SetDocumentState( doc.ID, doc.StateID, S.CADSubmitted, 0 );
					}
					if ( doc.StateID == S.CADModelDamaged || doc.StateID == S.CadModelOK )
						DMS.SetDocumentState( doc.ID, doc.StateID, S.CADModelSubmitted, 0 );
					break;
				case "MCAMPart":
					// Only the top-level call moves a MasterOK part to ReadyToTool; parts reached
					// through the walk keep their state.
					if ( !iRecurse && doc.StateID == S.MasterOK ) DMS.SetDocumentState( doc.ID, doc.StateID, S.ReadyToTool, 0 );
					break;
				case "MCAMModel":
					// Sets StateID on the in-memory object instead of calling
					// DMS.SetDocumentState.
					if ( doc.StateID != S.MatlErrorModel ) doc.StateID = S.MatlAssignedModel;
					break;
				case "Layout":
					if ( doc.StateID == S.Completed ) return true;
					break;
			}
			// The top-level call skips SetIsDirty. In recursive calls, a false result stops the
			// walk below this document. Zero ids are skipped and recursive results are ignored.
			if ( iRecurse && !doc.SetIsDirty( false, true ) ) return true;
			foreach ( var id in MEnt.GetDependents( doc.ID ) ) {
				if ( id == 0 ) continue;
				MarkDependentsDirty( DMS.Documents[id], true );
			}

			return true;
		}

	}
}
