using System;
using System.Text;
using DMSLib;

namespace NorleFen {
	/// <summary>
	/// A static class for generating part numbers for different types of documents
	/// </summary>
	public static class PNGenerator {

		/// <summary>
		/// The hint part number, 8 alphanumeric characters preceded by 'HNT-'
		/// </summary>
		public static string HintNumber() {
			return GenerateUniquePartname( x => string.Format( "HNT-{0}.hint", x ), 8 );
		}

		/// <summary>
		/// The CR part number, 6 alphanumeric characters preceded by 'CR-'
		/// </summary>
		public static string CRNumber() {
			return GenerateUniquePartname( x => string.Format( "CR-{0}.req", x ), 6 );
		}

		/// <summary>
		/// The PO number, must verify that the number is not used in another table that requires it to be unique
		/// </summary>
		public static string PONumber() {
			return GenerateUniquePartname( x => "PO-" + x, 6, IsPOOK );
		}

		private static bool IsPOOK( string x ) {
			return DMS.Query<int>( "SELECT ID From OrderLines WHERE PONumber='{0}'", x.Replace( "'", "''" ) ) == 0;
		}

		/// <summary>
		/// Generates part numbers based on a supplied func
		/// </summary>
		public static string GenerateUniquePartname( Func<string, string> makePart, int nLength = 8, Func<string, bool> checkOK=null ) {
			if ( nLength == 0 ) nLength = 8;
			int nRetries = nLength < 5 ? 10000 : 1000;
			string name = "";
			for ( int i = 0; i < nRetries; i++ ) {
				string x = GenerateRandomText(nLength);
				name = makePart( x );
				if ( checkOK != null ) {
					if ( checkOK( name ) ) break;
				} else if ( 0 == DMS.Query<int>( "SELECT ID FROM Documents WHERE Name='{0}'", ( name ?? "" ).Replace( "'", "''" ) ) ) break;
			}
			return name;
		}


		private static readonly string sNameChars="0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ";

		private static readonly Random sRandom = new Random();

		/// <summary>
		/// Generates random text consisting of capitalized alphanumeric characters.  Note that characters
		/// such as 'O' and '0' do not differ in appearance
		/// </summary>
		public static string GenerateRandomText( int nLength ) {
			if ( nLength <= 0 ) return "";
			StringBuilder rslt = new StringBuilder();
			lock ( sRandom ) {
				for ( int i = 0; i < nLength; i++ ) rslt.Append( sNameChars[sRandom.Next( 36 )] );
			}
			return rslt.ToString();
		}

	}
}
