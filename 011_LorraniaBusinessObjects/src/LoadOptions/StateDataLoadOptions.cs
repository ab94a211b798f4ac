using System.Data.Linq;
using System.Linq;
using System.Linq.Expressions;
using CysaVio;

namespace Lorrania.BusinessObjects.LoadOptions
{
	/// <summary>
	/// The StateDataLoadOptions is used to specify that related objects 
	/// should be retrieved from the database for State objects.
	/// This is used mainly for optimization to reduce the number 
	/// of database calls over the network to pull the data required on the page.
	/// </summary>
	public class StateDataLoadOptions : BaseDataLoadOptions<State>
	{
		/// <summary>
		/// Gets or sets a value indicating whether Country object 
		/// should be loaded with the State object.
		/// </summary>
		/// <value><c>true</c> if Country object should be loaded with the State object; otherwise, <c>false</c>.</value>
		public bool CountryLoadWithState { get; set; }
	}
}
