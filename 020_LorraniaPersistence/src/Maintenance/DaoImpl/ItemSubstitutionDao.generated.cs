/*
 * Completes ItemSubstitutionDao with its BaseDao<ItemSubstitution> base and its eager-loading
 * setup. The constructor passes null to SetupLoadOptions, which takes the else branch. As a
 * result, queries that use LoadOptions, such as GetSubstitutesForItem, also fetch each
 * substitution's Item1 and each loaded Item's ItemInventory.
 */
using System.Data.Linq;
using Lorrania.Persistence.QueryParameters;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;

#pragma warning disable 1591        // disable warning for missing xml code comments

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    public partial class ItemSubstitutionDao : BaseDao<ItemSubstitution>, 
        Lorrania.Persistence.Maintenance.Dao.IItemSubstitutionDao
    {
        public ItemSubstitutionDao() : base()
        {
            LoadOptions = SetupLoadOptions(null);
        }
    
        public DataLoadOptions SetupLoadOptions(ItemSubstitutionDataLoadOptions loadOptions)
        {
            var dataLoadOptions = new DataLoadOptions();
            // With an options object, each LoadWith rule is added only when its flag is true, so
            // both flags false gives an empty result. Null turns both rules on.
            if (loadOptions != null)
            {
                if (loadOptions.ItemInventoryLoadWithItem)
                {
                    dataLoadOptions.LoadWith<Item>(item1 => item1.ItemInventory);
                }
                if (loadOptions.SubstituteItemLoadWithItemSubstitution)
                {
                    dataLoadOptions.LoadWith<ItemSubstitution>(itemSubstitution1 => itemSubstitution1.Item1);
                }
            }
            else
            {
                dataLoadOptions.LoadWith<Item>(item1 => item1.ItemInventory);
                dataLoadOptions.LoadWith<ItemSubstitution>(itemSubstitution1 => itemSubstitution1.Item1);
            }
    
            return dataLoadOptions;
        }
    }
}
