using System.Linq;
using System.Collections.Generic;
using System.Data.Linq;
using Lorrania.Persistence.QueryParameters;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;

#pragma warning disable 1591        // disable warning for missing xml code comments

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    public partial class ItemSubstitutionDao
    {
        /// <summary>
        /// Gets the substitution items for the specified the item.
        /// </summary>
        /// <param name="itemPartNumber">The item part number.</param>
        /// <returns>List of ItemSubstitution objects</returns>
        public List<ItemSubstitution> GetSubstitutesForItem(int itemPartNumber)
        {
            List<ItemSubstitution> itemSubstitutes = null;

            using (LorraniaDataContext db = new LorraniaDataContext())
            {
                // tell the object context not to track this, since we don't intend to update this
                db.ObjectTrackingEnabled = false;
     
                // use the custom load options for this method, not the default
                db.LoadOptions = LoadOptions;

                var query =
                    from ItemSubstitution in db.ItemSubstitutions
                    where ItemSubstitution.ItemFK == itemPartNumber
                    select ItemSubstitution;

                itemSubstitutes = query.ToList();
            }

            return itemSubstitutes;
        }
    }
}
