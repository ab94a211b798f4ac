/*
 * Reads item kit rows through LINQ to SQL, each call on a fresh, non-tracking data context that
 * receives the options built once by the constructor, so the kit-to-Item eager load is in place
 * before FindByItemId queries.
 */
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.BusinessObjects;
using System.Data.Linq;
using Lorrania.BusinessObjects.LoadOptions;

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    public class ItemKitDao : BaseDao<ItemKit>, IItemKitDao
	{
		public ItemKitDao()
		{
			LoadOptions = SetupLoadOptions(null);
		}

		/// <summary>
		/// A null argument gives the default, which eager-loads Item; with an argument, Item is
		/// loaded only when ComponentLoadWithItemKit is true.
		/// </summary>
		public DataLoadOptions SetupLoadOptions(ItemKitDataLoadOptions loadOptions)
		{
			DataLoadOptions dataLoadOptions = new DataLoadOptions();
			if (loadOptions != null)
			{

				if (loadOptions.ComponentLoadWithItemKit == true)
				{
					dataLoadOptions.LoadWith<ItemKit>(itemKit1 => itemKit1.Item);
				}
			}
			else
			{
				dataLoadOptions.LoadWith<ItemKit>(itemKit1 => itemKit1.Item);
			}
			return dataLoadOptions;
		}

		public List<ItemKit> FindByItemId(int id)
		{
			List<ItemKit> ItemKits = null;
			using (LorraniaDataContext db = new LorraniaDataContext())
			{
				db.ObjectTrackingEnabled = false;
				db.LoadOptions = LoadOptions;

				// Matches on KitFK, so the id is compared with the kit column; no match yields an
				// empty list, not null.
				ItemKits =
					(from ItemKit1 in db.ItemKits
					 where ItemKit1.KitFK == id
					 select ItemKit1).ToList();
			}
			return ItemKits;
		}
		#region ItemKits

		#endregion
	}
}
