/*
 * Substring helpers that return "" or the input instead of throwing when a marker is missing.
 */
using System;
using System.Windows.Forms;

namespace PriveVik
{
	public static class MStringUtils
	{
		public static string RemoveLastChar(string s, char sample)
		{
			if (s == null || s == "")
				return s;
			// Removes at most one trailing occurrence of sample.
			if (s[s.Length - 1] == sample)
			{
				return s.Substring(0, s.Length - 1);
			}
			return s;
		}
		/// <summary>
		/// Returns the text after pos: ("ab cd", 2) gives "cd"; a negative pos returns all of s.
		/// </summary>
		public static string GetRightFrom(string s, int pos)
		{
			if (pos < 0)
				return s;
			return s.Substring(pos + 1, s.Length - pos - 1);
		}
		/// <summary>
		/// Replaces until no doubled dups remains, so four spaces collapse to one; an empty dups
		/// makes Replace throw.
		/// </summary>
		public static string ReduceDuplicates(string s, string dups)
		{
			string tempret = s;
			string ss = dups + dups;
			while (tempret.IndexOf(ss) >= 0)
			{
				tempret = tempret.Replace(ss, dups);
			}
			return tempret;
		}

		public static string GetSlice(string input, string delimiter, int sliceIndex)
		{
			if (input.IndexOf(delimiter) < 0)
				return "";
			string[] slices = input.Split(new string[] { delimiter }, StringSplitOptions.None);
			if (sliceIndex < 0 || sliceIndex >= slices.Length)
				return "";
			return slices[sliceIndex];
		}

		/// <summary>
		/// Uses the first sBegin and the first sEnd after it: ("Data Source=srv;X", "Data Source=",
		/// ";") gives "srv"; without sEnd the rest of the string is returned.
		/// </summary>
		public static string GetMiddleString(string input, string sBegin, string sEnd)
		{
			int pos = input.IndexOf(sBegin);
			if (pos < 0)
				return "";
			string strStart = input.Substring(pos + sBegin.Length);
			if (sEnd == null || sEnd.Equals(""))
			{
				return strStart;
			}
			int endPos = strStart.IndexOf(sEnd);
			if (endPos < 0)
				return strStart;
			return strStart.Substring(0, endPos);
		}

		public static string LeftStringFrom(string input, string strFrom)
		{
			int pos = input.IndexOf(strFrom);
			if (pos < 0)
				return "";
			return input.Substring(0, pos);
		}

		public static string RightStringFrom(string input, string strFrom)
		{
			// Cuts at the last match, unlike LeftStringFrom, which cuts at the first.
			int pos = input.LastIndexOf(strFrom);
			if (pos < 0)
				return "";
			return input.Substring(pos + strFrom.Length);
		}

		public static string Left(string input, int max)
		{
			if (input.Length < max)
				return input;
			return input.Substring(0, max);
		}
	}
}
