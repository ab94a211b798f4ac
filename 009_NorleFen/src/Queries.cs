/*
 * Loads named SQL texts from the embedded NorleFen.Queries.txt on the first Get. A [name] line
 * starts a section, blank and ';' lines are skipped, and trimmed body lines are joined with single
 * spaces.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
namespace NorleFen {
	public static class Queries {
		private static Dictionary<string, string> All;
		public static string Get( string name ) {
			if ( All == null ) {
				All = new Dictionary<string, string>();
				using ( Stream s = Assembly.GetExecutingAssembly().GetManifestResourceStream( "NorleFen.Queries.txt" ) ) {
					using(StreamReader sr = new StreamReader(s)) {
						string key = "";
						string value = "";
						while ( true ) {
							string x = sr.ReadLine();
							if ( x == null ) {
								Add( ref key, ref value );
								break;
							}
							x = x.Trim();
							if ( x.Length == 0 || x.StartsWith( ";" ) ) {
								//	do nothing
							} else if ( x.StartsWith( "[" ) ) {
								Add( ref key, ref value );
								key = x.Replace( "[", "" ).Replace( "]", "" );
							} else {
								if ( value != "" ) value += " ";
								value += x;
							}
						}
					}
				}
			}
			// An unknown name throws KeyNotFoundException.
			return All[name];
		}

		private static void Add( ref string key, ref string value ) {
			// Lines before the first header and empty sections are dropped. A repeated section
			// name throws from Dictionary.Add.
			if ( !string.IsNullOrEmpty( key ) && !string.IsNullOrEmpty( value ) )
				All.Add( key, value );
			key = "";
			value = "";
		}
	}
}
