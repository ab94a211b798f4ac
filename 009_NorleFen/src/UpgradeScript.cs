/*
 * Splits the embedded NorleFen.upgrade.sql into per-schema scripts on the first GetFor call, and
 * returns the script for a schema number or an empty string. A [n] line with an integer n starts
 * schema n, and lines starting with -- or ; are dropped. Each stored script opens with BEGIN
 * TRANSACTION and ends with a T-SQL tail that commits when @@ERROR is 0, or otherwise jumps to
 * PROBLEM and rolls back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;

namespace NorleFen {
	public class UpgradeScript {
		private Dictionary<int, string> mScripts = new Dictionary<int, string>();

		public string GetFor( int schema ) {
			if ( mScripts.Count == 0 ) {
				using ( Stream s = Assembly.GetExecutingAssembly().GetManifestResourceStream( "NorleFen.upgrade.sql" ) ) {
					using ( StreamReader sr = new StreamReader( s ) ) {
						int n = 0;
						var sb = new StringBuilder();
						while ( true ) {
							string x = sr.ReadLine();
							if ( x == null ) {
								if ( n > 0 && sb.Length > 0 ) {
									AppendLast( sb );
									mScripts[n] = sb.ToString();
									sb.Clear();
								}
								break;
							}
							x = x.Trim();
							if ( x.StartsWith( "--" ) || x.StartsWith( ";" ) ) {
								//do nothing
							} else {
								// Bracketed lines whose content is not an integer are kept as
								// ordinary SQL.
								if ( x.StartsWith( "[" ) ) {
									string key = x.Replace( "[", "" ).Replace( "]", "" );
									int schema1 = 0;
									if ( int.TryParse( key, out schema1 ) ) {
										if ( n > 0 && sb.Length > 0 ) {
											AppendLast( sb );
											// A repeated schema number replaces the earlier
											// script.
											mScripts[n] = sb.ToString();
											sb.Clear();
										}
										n = schema1;
										continue;
									}
								}
								AppendLine( sb, x );
							}
						}
					}
				}
			}
			string rslt = null;
			if ( !mScripts.TryGetValue( schema, out rslt ) ) rslt = "";
			return rslt;
		}

		private void AppendLast( StringBuilder sb ) {
			sb.AppendLine( "IF @@ERROR <> 0 GOTO PROBLEM" );
			sb.AppendLine( "COMMIT TRANSACTION" );
			sb.AppendLine( "RETURN" );
			sb.AppendLine( "" );
			sb.AppendLine( "PROBLEM:" );
			sb.AppendLine( "BEGIN" );
			sb.AppendLine( "   ROLLBACK TRANSACTION" );
			sb.AppendLine( "END" );
		}

		private void AppendLine( StringBuilder sb, string strLine ) {
			// Blank lines are dropped, and BEGIN TRANSACTION goes before a section's first
			// nonblank line.
			if ( strLine.Length == 0 ) return;
			if ( sb.Length == 0 ) sb.AppendLine( "BEGIN TRANSACTION" );
			sb.AppendLine( strLine );
		}

	}

}
