/*
 * Maps each work order completion error code to localized message text. The dictionary is built on
 * the first read of WorkOrderCompletionErrorList, and the same cached instance is returned
 * afterwards. Keys come from the WorkOrderCompletionError enum nested in WorkOrderDictionary. Each
 * text is looked up in the "WorkOrderCompletionErrorDictionary" resource section under a key equal
 * to the enum member's name.
 */
using System.Collections.Generic;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Resources;

namespace Lorrania.Client.Dictionary
{
    public class WorkOrderCompletionErrorDictionary
    {
        /// <summary>
        /// Null until the first read of WorkOrderCompletionErrorList; after that it holds one entry
        /// per error code added there.
        /// </summary>
        private static Dictionary<WorkOrderDictionary.WorkOrderCompletionError, string> _errors = null;
        public static Dictionary<WorkOrderDictionary.WorkOrderCompletionError, string> WorkOrderCompletionErrorList
        {
            get
            {

                // Twelve entries are added, including NoError, so a success result also has
                // display text. An enum value not listed has no entry, and an indexer lookup on it
                // throws KeyNotFoundException. Dictionary.Add throws on a duplicate key, so each
                // code may appear only once.
                if (_errors == null)
                {
                    _errors = new Dictionary<WorkOrderDictionary.WorkOrderCompletionError, string>();
                    _errors.Add(WorkOrderDictionary.WorkOrderCompletionError.DBError, LorraniaGUILanguage.GetGUIText("WorkOrderCompletionErrorDictionary", "DBError"));
                    _errors.Add(WorkOrderDictionary.WorkOrderCompletionError.InvalidQuantity, LorraniaGUILanguage.GetGUIText("WorkOrderCompletionErrorDictionary", "InvalidQuantity"));
                    _errors.Add(WorkOrderDictionary.WorkOrderCompletionError.NegativeInventory, LorraniaGUILanguage.GetGUIText("WorkOrderCompletionErrorDictionary", "NegativeInventory"));
                    _errors.Add(WorkOrderDictionary.WorkOrderCompletionError.NoError, LorraniaGUILanguage.GetGUIText("WorkOrderCompletionErrorDictionary", "NoError"));
                    _errors.Add(WorkOrderDictionary.WorkOrderCompletionError.NoLocation, LorraniaGUILanguage.GetGUIText("WorkOrderCompletionErrorDictionary", "NoLocation"));
                    _errors.Add(WorkOrderDictionary.WorkOrderCompletionError.WONotOpen, LorraniaGUILanguage.GetGUIText("WorkOrderCompletionErrorDictionary", "WONotOpen"));
                    _errors.Add(WorkOrderDictionary.WorkOrderCompletionError.NoItem, LorraniaGUILanguage.GetGUIText("WorkOrderCompletionErrorDictionary", "NoItem"));
                    _errors.Add(WorkOrderDictionary.WorkOrderCompletionError.NoItemInventoryLocation, LorraniaGUILanguage.GetGUIText("WorkOrderCompletionErrorDictionary", "NoItemInventoryLocation"));
                    _errors.Add(WorkOrderDictionary.WorkOrderCompletionError.NoUser, LorraniaGUILanguage.GetGUIText("WorkOrderCompletionErrorDictionary", "NoUser"));
                    _errors.Add(WorkOrderDictionary.WorkOrderCompletionError.NoWorkOrder, LorraniaGUILanguage.GetGUIText("WorkOrderCompletionErrorDictionary", "NoWorkOrder"));
                    _errors.Add(WorkOrderDictionary.WorkOrderCompletionError.NoDatestamp, LorraniaGUILanguage.GetGUIText("WorkOrderCompletionErrorDictionary", "NoDatestamp"));
                    _errors.Add(WorkOrderDictionary.WorkOrderCompletionError.InvalidDivision, LorraniaGUILanguage.GetGUIText("WorkOrderCompletionErrorDictionary", "InvalidDivision"));

                }
                // Returns the shared instance, so a caller that changes it changes it for every
                // later reader.
                return _errors;

            }
        }

    }
}
