/*
 * Data access for purchase order statuses. The constructor installs an empty DataLoadOptions, so
 * no related entities are loaded eagerly.
 */
using System.Data.Linq;


using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;

namespace Lorrania.Persistence.PurchaseOrders.Dao
{
	public class PurchaseOrderStatusDao : BaseDao<PurchaseOrderStatus>, IPurchaseOrderStatusDao
	{
		#region Constructors
		public PurchaseOrderStatusDao()
		{
			LoadOptions = SetupLoadOptions(null);
		}
		#endregion

		/// <summary>
		/// The loadOptions argument is ignored, and a fresh empty set is always returned.
		/// </summary>
		public DataLoadOptions SetupLoadOptions(PurchaseOrderStatusDataLoadOptions loadOptions)
		{
			DataLoadOptions dlo = new DataLoadOptions();
			return dlo;
		}
	}
}
