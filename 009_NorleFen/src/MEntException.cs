/*
 * Application exception for this library, built from a plain message, a wrapped inner exception,
 * or a string.Format pattern.
 */
using System;

namespace NorleFen {
	public class MEntException : ApplicationException {
		public MEntException()
		{
		}
		public MEntException( string message ) : base( message ) {
		}

		public MEntException( string fmt, object arg ) : base( string.Format( fmt, arg ) ) {
		}

		/// <summary>
		/// The message goes through string.Format, so literal braces must be doubled, and a
		/// placeholder with no matching argument throws FormatException.
		/// </summary>
		public MEntException( string fmt, params object[] args ) : base( string.Format( fmt, args ) ) {
		}

		public MEntException( string message, Exception innerException ) : base( message, innerException ) {
		}
	}
}
