/*
 * Assembly-level attributes carry license keys, vendor strings and a named reference location as
 * metadata. The license attribute splits its constructor string into tokens and records whether
 * any token equals the master key. The other two attributes only store their arguments for
 * read-only properties.
 */
using System;
using System.Reflection;

namespace Licensing.WPF
{
	[global::System.AttributeUsage(AttributeTargets.Assembly, Inherited = false, AllowMultiple = false)]
	internal class LicenseKeysAttribute : System.Attribute
	{
		internal static bool MatchesMasterKey(string tokensString)
		{
			return (tokensString != null && tokensString.Equals("MASTER-KEY-PLACEHOLDER"));
		}

		internal bool ContainsMasterKey()
		{
			foreach (string s in tokens)
			{
				// Uses the same exact, case-sensitive comparison as the constructor and returns on
				// the first match.
				if (MatchesMasterKey(s))
					return true;
			}
			return false;
		}

		private bool IsMatch(string tokensString)
		{
			return tokensString.Length == 0 || MatchesMasterKey(tokensString);
		}

		public LicenseKeysAttribute(string tokensString)
		{
			if (tokensString != null)
			{
				// Empty tokens are kept, so "a, b" yields "a", "" and "b".
				tokens = tokensString.Split(new char[] { ',', ' ', ';' });
				foreach (string s in tokens)
				{
					if (s.Equals("MASTER-KEY-PLACEHOLDER") == true)
					{
						isMasterKey = true;
					}
				}
			}
		}

		internal string PrimaryKey
		{
			get
			{
				// Tokens stay null only when the constructor received null.
				if (tokens == null)
					return null;
				return tokens[0];
			}
		}
		/// <summary>
		/// A copy is returned, so callers cannot change the stored tokens.
		/// </summary>
		internal string[] Keys { get { return (string[])tokens.Clone(); } }
		internal bool isMasterKey = false;
		private string[] tokens;
	}



	[global::System.AttributeUsage(AttributeTargets.Assembly, Inherited = false, AllowMultiple = false)]
	class VendorInfoAttribute : System.Attribute
	{
		public VendorInfoAttribute(string company, string product, string copyright)
		{
			// Null arguments become empty strings, so these properties never return null.
			this.company = company ?? "";
			this.product = product ?? "";
			this.copyright = copyright ?? "";
		}
		internal string Company { get { return company; } }
		internal string Product { get { return product; } }
		internal string Copyright { get { return copyright; } }
		string company, product, copyright;
	}

	[global::System.AttributeUsage(AttributeTargets.Assembly, Inherited = false, AllowMultiple = false)]
	class ReferenceAttribute : System.Attribute
	{
		public ReferenceAttribute(string name, string location)
		{
			this.name = name;
			this.location = location;
		}
		internal string Name { get { return name; } }
		internal string Location { get { return location; } }
		string name, location;
	}
}
