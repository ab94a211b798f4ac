/*
 * Holds three zero-padded string codes for project states, kept as static fields rather than
 * constants.
 */
using Lorrania.BusinessObjects.Utilities;

namespace Lorrania.BusinessObjects.Code
{
    public class ProjectStatusCode
    {
        public static string RFQ = "001";
        public static string Open = "002";
        public static string Closed = "003";
	}
}
