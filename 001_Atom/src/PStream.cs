namespace Atom
{
    using System;
    using System.IO;

    /// <summary>
    /// Simple bridge to a TextReader, allows the Rivet parser to defer to an underlying formulation
    /// without concern for the actual semantics.
    /// </summary>
	public class PStream : IDisposable
	{
		private TextReader mReader;
		// Single character push back is supported.
		private char mchPushed;
		private bool miPushedBack = false;
		
		public PStream(TextReader reader)
		{
			this.mReader = reader;
		}
		
		/// <summary>
		/// Grab either the next character or pop the pushed back one.
		/// </summary>
		/// <returns></returns>
		public char Next()
		{
			if (this.miPushedBack)
			{
				this.miPushedBack = false;
				return this.mchPushed;
			}
			else
			{
				int iRes = this.mReader.Read();
				return (iRes == -1) ? '\0' : (char) iRes;
			}			
		}
		/// <summary>
		/// Supports pushing back a single character - attempt to push a second character only 
		/// results in the properly pushed back indicator to be overwritten.
		/// </summary>
		/// <param name="ch"></param>
		public void Pushback(char ch)
		{
			this.miPushedBack = true;
			this.mchPushed = ch;
		}
		
		public void Dispose()
		{
			if (this.mReader != null)
				this.mReader.Dispose();
		}
	}
}
