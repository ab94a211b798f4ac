/*
 * Reuses ParaSolidFilter's classification for sldprt files by overriding only Extension.
 */
using DMSLib;

namespace NorleFen
{
	public class SLDPRTFilter:ParaSolidFilter
	{
		public override string Extension
		{
			get { return "sldprt"; }
		}
	}
}
