/*
 * Flags choosing which related records load with each Router, such as its checking user, customer,
 * division, item, status and user.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
	using System.Data.Linq;
	using System.Linq.Expressions;
	
	public class RouterDataLoadOptions : BaseDataLoadOptions<Router>
	{
		public bool CheckedByUserLoadWithRouter { get; set; }
		public bool CustomerLoadWithRouter { get; set; }
        public bool DivisionLoadWithRouter { get; set; }
        public bool ItemLoadWithRouter { get; set; }
        /// <summary>
        /// Reaches one step further, to the inventory record of the router's item.
        /// </summary>
        public bool ItemInventoryLoadWithItem { get; set; }
        public bool RouterStatusLoadWithRouter { get; set; }
        public bool UserLoadWithRouter { get; set; }        
	}
}
