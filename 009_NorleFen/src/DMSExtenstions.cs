/*
 * Checks a DMS field's flags, which are read from the class and field elements of the profile XML
 * and cached by "class.field" name on first use. HasFlags needs every requested flag and
 * HasAnyFlags needs at least one. With no flags requested, both return true exactly when the field
 * has a flag entry.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Xml.Linq;
using DMSLib;


namespace NorleFen {
	public static class DMSExtenstions {
		public static bool HasFlags(this DMSLib.Field field, params string[] flags) {
			LoadFlags();
			HashSet<string> set = null;
			if ( !sFlagSet.TryGetValue( field.FullName, out set ) ) return false;

			if ( flags == null || flags.Length == 0 ) return true;

			return flags.All( flag => set.Contains( flag ) );
		}

		public static bool HasAnyFlags( this DMSLib.Field field, params string[] flags ) {
			LoadFlags();
			HashSet<string> set = null;
			if ( !sFlagSet.TryGetValue( field.FullName, out set ) ) return false;

			if ( flags == null || flags.Length == 0 ) return true;

			return flags.Any( flag => set.Contains(flag) );
		}


		/// <summary>
		/// Parsing runs only while the cache is empty. Flags are split on commas without trimming,
		/// so "a, b" stores " b". Fields with a missing or empty flags attribute get no entry.
		/// </summary>
		private static void LoadFlags() {
			if ( sFlagSet.Count == 0 ) {
				using ( Stream s = MEntUtil.GetProfileXml() ) {
					var doc = XDocument.Load( s );
					foreach ( var x in doc.Descendants( "class" ) ) {
						string className = x.Attribute( "name" ).Value;
						foreach ( var y in x.Elements( "field" ) ) {
							var attrF = y.Attribute( "flags" );
							if ( attrF==null || string.IsNullOrEmpty( attrF.Value ) ) continue;
							sFlagSet[className + "." + y.Attribute( "name" ).Value] = new HashSet<string>( attrF.Value.Split( ',' ) );
						}
					}
				}
			}
		}

		private static Dictionary<string, HashSet<string>> sFlagSet = new Dictionary<string, HashSet<string>>();
	}
}
