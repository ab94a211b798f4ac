/*
 * Purchase order line status codes held as strings, so "002" and "2" never match; compare against
 * the constants.
 */
namespace Lorrania.BusinessObjects.Code
{
    public class PurchaseOrderLineStatusCode
    {
        #region Class Code
	
	    public const string All = "001";
	    public const string Open = "002";
	    public const string Planned = "003";
	    public const string Forecaste = "004";
	    public const string Closed = "005";

        #endregion
    }
}
