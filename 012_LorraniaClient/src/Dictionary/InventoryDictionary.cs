/*
 * Supplies the client with three lookup tables that pair inventory enum values with display text
 * fetched through LorraniaGUILanguage.GetGUIText. There is one table for inventory filter options,
 * one for inventory sort options and one for transaction sort options. Each table is built on the
 * first read of its property, kept in a static field and returned on every later read, so all
 * callers share one instance. Each text is fetched only once, during that first build. The
 * properties do not depend on one another, so no call order is needed.
 */
using System.Collections.Generic;





using Lorrania.Resources;



namespace Lorrania.Client.Dictionary

{
    /// <summary>
    /// Static and never instantiated, so each table lives for the rest of the process once built.
    /// Anything a caller adds to or removes from a returned dictionary is seen by every other
    /// caller.
    /// </summary>
    public static class InventoryDictionary

    { 



        #region Private Fields



        //Inventory Options Dictionary    

        private static Dictionary<Lorrania.BusinessObjects.Enums.ItemDictionary.InventoryOptionsDictionaryEnum, string> _inventoryOptionsDictionaryEnum; 



        //Inventory SortOptions Dictionary    

        private static Dictionary<Lorrania.BusinessObjects.Enums.ItemDictionary.InventorySortOptionsEnum, string> _inventorySortOptionsEnum; 



        //Inventory Transaction SortOptions Dictionary    

        private static Dictionary<Lorrania.BusinessObjects.Enums.ItemDictionary.InventoryTransactionSortOptionsEnum, string> _inventoryTransactionSortOptionsEnum;         

        #endregion    

        #region Public Properties        



        /// <summary>        

        /// Inventory Options Dictionary       

        /// </summary>       

        public static Dictionary<Lorrania.BusinessObjects.Enums.ItemDictionary.InventoryOptionsDictionaryEnum, string> InventoryOptionsDictionary        

        {           

            get            

            {               

                // A null field means the table has not been built yet. After the build the field
                // is never set back to null, so the texts fetched here stay fixed even if
                // GetGUIText would later return different text for the same keys.
                if(_inventoryOptionsDictionaryEnum == null)               

                {                   

                    // The field is assigned the empty dictionary before any entry is added. If a
                    // GetGUIText call or an Add threw partway, the field would already be non-null
                    // and later reads would return the partly filled table. Option texts come from
                    // the InventoryOptions section, and each key matches the name of the enum
                    // member it labels. For example, PositiveInventory gets the text stored under
                    // (InventoryOptions, PositiveInventory).
                    _inventoryOptionsDictionaryEnum = new Dictionary<Lorrania.BusinessObjects.Enums.ItemDictionary.InventoryOptionsDictionaryEnum, string>();                    _inventoryOptionsDictionaryEnum.Add(Lorrania.BusinessObjects.Enums.ItemDictionary.InventoryOptionsDictionaryEnum.AllInventory, LorraniaGUILanguage.GetGUIText("InventoryOptions", "AllInventory")); 

                    _inventoryOptionsDictionaryEnum.Add(Lorrania.BusinessObjects.Enums.ItemDictionary.InventoryOptionsDictionaryEnum.PositiveInventory, LorraniaGUILanguage.GetGUIText("InventoryOptions", "PositiveInventory")); 

                    _inventoryOptionsDictionaryEnum.Add(Lorrania.BusinessObjects.Enums.ItemDictionary.InventoryOptionsDictionaryEnum.NegativeInventory, LorraniaGUILanguage.GetGUIText("InventoryOptions", "NegativeInventory")); 

                    _inventoryOptionsDictionaryEnum.Add(Lorrania.BusinessObjects.Enums.ItemDictionary.InventoryOptionsDictionaryEnum.SlowMovingItems, LorraniaGUILanguage.GetGUIText("InventoryOptions", "SlowMovingItems")); 

                    // The reorder and allocation entries come in pairs: one compares against
                    // on-hand alone, the other against on-hand plus WIP.
                    _inventoryOptionsDictionaryEnum.Add(Lorrania.BusinessObjects.Enums.ItemDictionary.InventoryOptionsDictionaryEnum.ReorderGreaterThanOnhand, LorraniaGUILanguage.GetGUIText("InventoryOptions", "ReorderGreaterThanOnhand")); 

                    _inventoryOptionsDictionaryEnum.Add(Lorrania.BusinessObjects.Enums.ItemDictionary.InventoryOptionsDictionaryEnum.ReorderGreaterThanOnhandPlusWIP, LorraniaGUILanguage.GetGUIText("InventoryOptions", "ReorderGreaterThanOnhandPlusWIP")); 

                    // The last two allocation entries share this line, which brings the table to
                    // eight entries. Dictionary.Add throws on a repeated key, so listing any enum
                    // member twice would make the first read fail.
                    _inventoryOptionsDictionaryEnum.Add(Lorrania.BusinessObjects.Enums.ItemDictionary.InventoryOptionsDictionaryEnum.AllocationsGreaterThanOnhand, LorraniaGUILanguage.GetGUIText("InventoryOptions", "AllocationsGreaterThanOnhand"));                     _inventoryOptionsDictionaryEnum.Add(Lorrania.BusinessObjects.Enums.ItemDictionary.InventoryOptionsDictionaryEnum.AllocationsGreaterThanOnhandPlusWIP, LorraniaGUILanguage.GetGUIText("InventoryOptions", "AllocationsGreaterThanOnhandPlusWIP"));                }               

                // Returns the cached instance itself, not a copy.
                return _inventoryOptionsDictionaryEnum;            

            }        

        }



        /// <summary>        

        /// Inventory Sort Options Dictionary       

        /// </summary>      

        public static Dictionary<Lorrania.BusinessObjects.Enums.ItemDictionary.InventorySortOptionsEnum, string> InventorySortOptionsDictionary        

        {            

            get            

            {                

                // Same lazy check as the options table, with its own field, so building one table
                // never builds another.
                if(_inventorySortOptionsEnum == null)                

                {                    

                    // As with the options table, the field becomes non-null before it holds any
                    // entries.
                    _inventorySortOptionsEnum = new Dictionary<Lorrania.BusinessObjects.Enums.ItemDictionary.InventorySortOptionsEnum, string>();                     

                    // Sort labels are read from the Common section, not a section of their own.
                    // Editing a Common entry therefore changes these labels along with any other
                    // text read under that key.
                    _inventorySortOptionsEnum.Add(Lorrania.BusinessObjects.Enums.ItemDictionary.InventorySortOptionsEnum.None, LorraniaGUILanguage.GetGUIText("Common", "None")); 

                    // The remaining ten sort fields, from PartNumber through StandardCost, are all
                    // added on this line, giving eleven entries with None first.
                    _inventorySortOptionsEnum.Add(Lorrania.BusinessObjects.Enums.ItemDictionary.InventorySortOptionsEnum.PartNumber, LorraniaGUILanguage.GetGUIText("Common", "PartNumber"));                     _inventorySortOptionsEnum.Add(Lorrania.BusinessObjects.Enums.ItemDictionary.InventorySortOptionsEnum.Catalog, LorraniaGUILanguage.GetGUIText("Common", "Catalog"));                     _inventorySortOptionsEnum.Add(Lorrania.BusinessObjects.Enums.ItemDictionary.InventorySortOptionsEnum.Class, LorraniaGUILanguage.GetGUIText("Common", "Class"));                     _inventorySortOptionsEnum.Add(Lorrania.BusinessObjects.Enums.ItemDictionary.InventorySortOptionsEnum.Customer, LorraniaGUILanguage.GetGUIText("Common", "Customer"));                     _inventorySortOptionsEnum.Add(Lorrania.BusinessObjects.Enums.ItemDictionary.InventorySortOptionsEnum.Location, LorraniaGUILanguage.GetGUIText("Common", "Location"));                     _inventorySortOptionsEnum.Add(Lorrania.BusinessObjects.Enums.ItemDictionary.InventorySortOptionsEnum.QuantityOnHand, LorraniaGUILanguage.GetGUIText("Common", "QuantityOnHand"));                     _inventorySortOptionsEnum.Add(Lorrania.BusinessObjects.Enums.ItemDictionary.InventorySortOptionsEnum.SerialNumber, LorraniaGUILanguage.GetGUIText("Common", "SerialNumber"));                     _inventorySortOptionsEnum.Add(Lorrania.BusinessObjects.Enums.ItemDictionary.InventorySortOptionsEnum.AverageCost, LorraniaGUILanguage.GetGUIText("Common", "AverageCost"));                     _inventorySortOptionsEnum.Add(Lorrania.BusinessObjects.Enums.ItemDictionary.InventorySortOptionsEnum.LastCost, LorraniaGUILanguage.GetGUIText("Common", "LastCost"));                     _inventorySortOptionsEnum.Add(Lorrania.BusinessObjects.Enums.ItemDictionary.InventorySortOptionsEnum.StandardCost, LorraniaGUILanguage.GetGUIText("Common", "StandardCost"));                }                

                // Every read after the first returns this same shared dictionary.
                return _inventorySortOptionsEnum;            

            }        

        }



        /// <summary>        

        /// Transaction Sort Options Dictionary       

        /// </summary>      

        public static Dictionary<Lorrania.BusinessObjects.Enums.ItemDictionary.InventoryTransactionSortOptionsEnum, string> InventoryTransactionSortOptions        

        {            

            get            

            {                

                if(_inventoryTransactionSortOptionsEnum == null)                

                {                    

                    // Transaction sort labels also come from the Common section, and None is again
                    // the first entry added.
                    _inventoryTransactionSortOptionsEnum = new Dictionary<Lorrania.BusinessObjects.Enums.ItemDictionary.InventoryTransactionSortOptionsEnum, string>();                     _inventoryTransactionSortOptionsEnum.Add(Lorrania.BusinessObjects.Enums.ItemDictionary.InventoryTransactionSortOptionsEnum.None, LorraniaGUILanguage.GetGUIText("Common", "None")); 

                    // ItemDescription, Date and TransactionType complete the table at four
                    // entries.
                    _inventoryTransactionSortOptionsEnum.Add(Lorrania.BusinessObjects.Enums.ItemDictionary.InventoryTransactionSortOptionsEnum.ItemDescription, LorraniaGUILanguage.GetGUIText("Common", "ItemDescription"));                     _inventoryTransactionSortOptionsEnum.Add(Lorrania.BusinessObjects.Enums.ItemDictionary.InventoryTransactionSortOptionsEnum.Date, LorraniaGUILanguage.GetGUIText("Common", "Date"));                     _inventoryTransactionSortOptionsEnum.Add(Lorrania.BusinessObjects.Enums.ItemDictionary.InventoryTransactionSortOptionsEnum.TransactionType, LorraniaGUILanguage.GetGUIText("Common", "TransactionType"));                }                

                // Returns the same cached instance on every call.
                return _inventoryTransactionSortOptionsEnum;            

            }        

        }       

        #endregion    

    }

}
