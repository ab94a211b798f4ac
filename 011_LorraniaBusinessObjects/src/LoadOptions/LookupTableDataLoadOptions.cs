namespace Lorrania.BusinessObjects.LoadOptions
{
	using System.Data.Linq;
	using System.Linq.Expressions;
	
	public class LookupTableDataLoadOptions : BaseDataLoadOptions<LookupTable>
	{
		public bool LookupTableTypeLoadWithLookupTable { get; set; }
	    public bool CommodityLoadWithLookupTable { get; set; }
	}
}
