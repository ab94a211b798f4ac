/*
 * Formatting and parsing helpers: byte counts as KB, MB or GB text, int parsing with a sentinel,
 * zero padding, and splitting a "city, state zip" line into three parts.
 */
using System;

namespace PriveVik
{
	public static class MFormatUtils
	{
		public static string FormatFileSize(long Bytes)
		{
			decimal multiKB;
			decimal multiMB;
			decimal multiGB;
			// Each branch divides by its unit and formats with "##.##": 1536 gives "1.5 KB" and
			// 1048576 gives "1 MB"; zero or negative counts give "0 Bytes".
			if (Bytes >= 1024 * 1024 * 1024)
			{
				multiGB = decimal.Divide(Bytes, 1024 * 1024 * 1024);
				return String.Format("{0:##.##} GB", multiGB);
			}
			else if ((Bytes >= 1024 * 1024) && (Bytes < 1024 * 1024 * 1024))
			{
				multiMB = decimal.Divide(Bytes, 1024 * 1024);
				return String.Format("{0:##.##} MB", multiMB);
			}
			else if ((Bytes >= 1024) && (Bytes < (1024 * 1024)))
			{
				multiKB = decimal.Divide(Bytes, 1024);
				return String.Format("{0:##.##} KB", multiKB);
			}
			else if (Bytes > 0 && Bytes < 1024)
			{
				decimal bytes = Bytes;
				return String.Format("{0:##.##} Bytes", bytes);
			}
			else
			{
				return "0 Bytes";
			}
		}

		public static int IntParse(string s)
		{
			// int.MinValue marks a failed parse, so a real "-2147483648" looks the same as a
			// failure.
			int ret = int.MinValue;
			try
			{
				ret = int.Parse(s);
			}
			catch (Exception ex)
			{
				return int.MinValue;
			}
			return ret;
		}

		public static string ToFixedDigits(int n, int digits)
		{
			// Pads with zeros to at least digits: (7, 3) gives "007", while (1234, 2) stays
			// "1234".
			string ret = string.Format("{0:d" + digits + "}", n);
			return ret;
		}

		/// <summary>
		/// Example: "Springfield, IL 62704" becomes "Springfield IL 62704"; the last word is the
		/// zip, the next one the state, and the rest the city. Returns null for blank text, text
		/// containing "BOX " in any case, or a last word that is not an int.
		/// </summary>
		public static string[] ParseQBCityStateZip(string strCityStateZip)
		{
			if(strCityStateZip==null || strCityStateZip.Trim().Length==0)
				return null;
			if(strCityStateZip.ToUpper().IndexOf("BOX ") >= 0)
				return null;
			string cityStateZip = strCityStateZip.Trim();
			if(cityStateZip.Length == 0)
				return null;
			cityStateZip = cityStateZip.Replace(",", " ");
			cityStateZip = MStringUtils.ReduceDuplicates(cityStateZip, " ");

			//Zip is not yet removed

			string strZip = MStringUtils.GetRightFrom(cityStateZip, cityStateZip.LastIndexOf(' ')).Trim();
			if(strZip.Length == 0)
				return null;
			if(!MNumberUtils.IsNumber(strZip.Replace("-","")))
				return null;
			cityStateZip = cityStateZip.Replace(strZip, "").Trim();
			
			// Zip is removed; State is not yet.

			string strState = MStringUtils.GetRightFrom(cityStateZip, cityStateZip.LastIndexOf(' ')).Trim();
			if(strState.Length > 0)
				cityStateZip = cityStateZip.Substring(0, cityStateZip.Length - strState.Length).Trim();

			// State is removed; What left must be the city

			string[] ret = {cityStateZip.Trim(), strState.Trim(), strZip.Trim()};
			return ret;
		}
	}
}
