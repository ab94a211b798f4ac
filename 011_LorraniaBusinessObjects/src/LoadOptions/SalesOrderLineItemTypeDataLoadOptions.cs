/*
 * Load options for SalesOrderLineItemType that add nothing to BaseDataLoadOptions; the constructor
 * is empty, so every setting comes from the base.
 */
#pragma warning disable 1591

using Lorrania.BusinessObjects;

namespace Lorrania.BusinessObjects.LoadOptions
{
	public class SalesOrderLineItemTypeDataLoadOptions : BaseDataLoadOptions<SalesOrderLineItemType>
	{
	    /// <summary>
	    /// Creates a new SalesOrderLineItemTypeDataLoadOptions instance.
	    /// </summary>
	    public SalesOrderLineItemTypeDataLoadOptions()
	    {
	    }
	}
}
#pragma warning restore 1591
