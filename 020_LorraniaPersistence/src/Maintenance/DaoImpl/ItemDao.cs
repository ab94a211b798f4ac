/*
 * Builds LINQ to SQL eager-loading settings for Item records and routes function precompilation
 * for the Item data access object. The constructor calls SetupLoadOptions with null, so every
 * association listed there is loaded with each Item by default. Callers can instead pass an
 * ItemDataLoadOptions to pick a subset. CompileFunction handles the FindByCondition name itself
 * and hands any other name not already in the compiled list to the base class.
 */
using System.Data;
using System.Data.Linq;
using System.Linq;
using System.Linq.Expressions;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.Maintenance.Dao;


namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    public partial class ItemDao : BaseDao<Item>, IItemDao
    {
        private static DataLoadOptions FindByIdFastDataLoadOptions { get; set; }

        public ItemDao()
        {
            // Passing null takes the else branch of SetupLoadOptions, so by default all fifteen
            // associations are fetched together with each Item rather than loaded later on access.
            this.LoadOptions = this.SetupLoadOptions(null);
        }


        public override void CompileFunction(string functionName)
        {
            // A name already in CompiledFunctionNameList makes the whole method a no-op, so
            // repeated calls for the same name do nothing further.
            var currentFunctionName = this.CompiledFunctionNameList.Where(functionName1 => functionName1 == functionName).FirstOrDefault();
            if (currentFunctionName == null)
            {
                if (functionName == "FindByCondition")
                {
                    // FindByCondition is run once with fixed placeholder arguments (zeros, an
                    // empty string, false flags and -1) instead of going to the base class. The
                    // return keeps that base path from also running for this name.
                    this.FindByCondition(0, 0, 0, string.Empty, false, false, -1, 0);
                    return;
                }
                base.CompileFunction(functionName);
            }
        }


        /// <summary>
        /// A fresh DataLoadOptions is built on every call. Under LINQ to SQL, LoadWith cannot be
        /// called on options that are already attached to a DataContext, so reusing one instance
        /// across calls would not work.
        /// </summary>
        public DataLoadOptions SetupLoadOptions(ItemDataLoadOptions loadOptions)
        {
            DataLoadOptions myDataLoadOptions = new DataLoadOptions();
            // With a non-null argument, each true flag adds exactly one eager-loaded association;
            // a flag left false leaves that association to deferred loading. For example, if only
            // ItemClassLoadWithItem and PartyLoadWithItem are true, just ItemClass and Party come
            // back with each Item.
            if (loadOptions != null)
            {
                if (loadOptions.CalculationTypeLoadWithItem)
                {
                    myDataLoadOptions.LoadWith<Item>(item1 => item1.CalculationType);
                }
                if (loadOptions.CommodityLoadWithItem)
                {
                    myDataLoadOptions.LoadWith<Item>(item1 => item1.Commodity);
                }
                if (loadOptions.GeneralLedgerAccountLoadWithItem)
                {
                    myDataLoadOptions.LoadWith<Item>(item1 => item1.GeneralLedgerAccount);
                }
                if (loadOptions.PurchaseGeneralLedgerAccountLoadWithItem)
                {
                    myDataLoadOptions.LoadWith<Item>(item1 => item1.GeneralLedgerAccount1);
                }
                if (loadOptions.ItemClassLoadWithItem)
                {
                    myDataLoadOptions.LoadWith<Item>(item1 => item1.ItemClass);
                }
                if (loadOptions.ItemInventoryLoadWithItem)
                {
                    myDataLoadOptions.LoadWith<Item>(item1 => item1.ItemInventory);
                }
                if (loadOptions.ItemNumberLoadWithItem)
                {
                    myDataLoadOptions.LoadWith<Item>(item1 => item1.ItemNumber);
                }
                if (loadOptions.ItemTypeLoadWithItem)
                {
                    myDataLoadOptions.LoadWith<Item>(item1 => item1.ItemType);
                }
                if (loadOptions.ItemPackagingLoadWithItem)
                {
                    myDataLoadOptions.LoadWith<Item>(item1 => item1.ItemPackaging);
                }
                if (loadOptions.PartyLoadWithItem)
                {
                    myDataLoadOptions.LoadWith<Item>(item1 => item1.Party);
                }
                if (loadOptions.PriceTypeLoadWithItem)
                {
                    myDataLoadOptions.LoadWith<Item>(item1 => item1.PriceType);
                }
                if (loadOptions.PriceTypeLoadWithItem)
                {
                    myDataLoadOptions.LoadWith<Item>(item1 => item1.ReorderPoint);
                }
                if (loadOptions.PlannerLoadWithItem)
                {
                    myDataLoadOptions.LoadWith<Item>(item1 => item1.User);
                }
                if (loadOptions.ReorderPolicyLoadWithItem)
                {
                    myDataLoadOptions.LoadWith<Item>(item1 => item1.ReorderPolicy);
                }
                if (loadOptions.UnitOfMeasureSetLoadWithItem)
                {
                    myDataLoadOptions.LoadWith<Item>(item1 => item1.UnitOfMeasureSet);
                }
            }
            else
            {
                // A null argument means no selection was made, so every association gets loaded.
                // This includes the second general ledger account reference,
                // GeneralLedgerAccount1.
                myDataLoadOptions.LoadWith<Item>(item1 => item1.CalculationType);
                myDataLoadOptions.LoadWith<Item>(item1 => item1.Commodity);
                myDataLoadOptions.LoadWith<Item>(item1 => item1.GeneralLedgerAccount);
                myDataLoadOptions.LoadWith<Item>(item1 => item1.GeneralLedgerAccount1);
                myDataLoadOptions.LoadWith<Item>(item1 => item1.ItemClass);
                myDataLoadOptions.LoadWith<Item>(item1 => item1.ItemInventory);
                myDataLoadOptions.LoadWith<Item>(item1 => item1.ItemNumber);
                myDataLoadOptions.LoadWith<Item>(item1 => item1.ItemType);
                myDataLoadOptions.LoadWith<Item>(item1 => item1.ItemPackaging);
                myDataLoadOptions.LoadWith<Item>(item1 => item1.Party);
                myDataLoadOptions.LoadWith<Item>(item1 => item1.PriceType);
                myDataLoadOptions.LoadWith<Item>(item1 => item1.ReorderPoint);
                myDataLoadOptions.LoadWith<Item>(item1 => item1.ReorderPolicy);
                myDataLoadOptions.LoadWith<Item>(item1 => item1.UnitOfMeasureSet);
                myDataLoadOptions.LoadWith<Item>(item1 => item1.User);
            }

            // The result is only a description of what to load. It takes effect once a caller
            // assigns it to a data context before running queries, as the constructor does through
            // LoadOptions.
            return myDataLoadOptions;
        }
    }
}
