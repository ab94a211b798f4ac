/*
 * Tests and pulls numbers out of free text.
 */
using System;
using System.Collections;
using System.Text.RegularExpressions;

namespace PriveVik
{
	public class MNumberUtils
	{
		/// <summary>
		/// True only for text int.Parse accepts: "3.5" or a value beyond int range gives false.
		/// </summary>
		public static bool IsNumber(string s)
		{
			int ret = int.MinValue;
			try
			{
				ret = int.Parse(s);
			}
			catch(Exception)
			{
				return false;
			}
			return true;
		}

		public static Double[] ExtractNumbers(string s)
		{
			// Each run of characters other than digits, ',', '.' and '-' becomes one '_', so
			// "a12.5b-3" yields 12.5 and -3; parts double.Parse rejects are skipped.
			string rr = String.Join("_", Regex.Split(s, @"[^\d,.-]"));
			rr = MStringUtils.ReduceDuplicates(rr, "_");

			string[] sarray = rr.Split('_');
			ArrayList alResult = new ArrayList();
			for(int i=0; i<sarray.Length; i++)
			{
				double r = double.MinValue;
				try
				{
					string aNumber = sarray[i].Trim();
					if(aNumber.Length == 0)
						continue;
					r= double.Parse(aNumber);
				}
				catch (Exception e)
				{
					continue;
				}
				alResult.Add(r);
			}

			return (double[])alResult.ToArray(typeof(double));
		}
	}
}
