/*
 * Gives two-letter country codes as string constants, following ISO 3166 alpha-2 for the four
 * countries listed.
 */
using System.Data.Linq;
using System.Data.Linq.Mapping;


namespace Lorrania.BusinessObjects.Code
{
	public class CountryCode
	{
		public const string AustraliaCode = "AU";
		public const string CanadaCode = "CA";
		public const string UnitedKingdomCode = "GB"; //United Kingdom shortened to UK - GB is stadard code used
		public const string UnitedStatesCode = "US";
	}
}
