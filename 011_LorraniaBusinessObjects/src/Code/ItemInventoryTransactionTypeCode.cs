/*
 * Holds the fixed string codes for each kind of inventory transaction, zero-padded to three digits
 * from 001 to 013.
 */
using Lorrania.BusinessObjects.Utilities;

namespace Lorrania.BusinessObjects.Code
{
    public class ItemInventoryTransactionTypeCode
    {
        /// <summary>
        /// These are strings, so matches are textual: "002" equals ManualAdjustment, while "2" does
        /// not.
        /// </summary>
        public const string All = "001";
        public const string ManualAdjustment = "002";
        public const string AddLocation = "003";
        public const string EditLocation = "004";
        public const string DeleteLocation = "005";
        public const string TransferInventory = "006";
        public const string PostWorksheet = "007";
        public const string Invoicing = "008";
        public const string WorkOrderCompletion = "009";
        public const string Issuing = "010";
        public const string Receiving = "011";
        public const string Reserved = "012";
        public const string RemnantAdjustment = "013";
    }
}
