/*
 * Holds the single string code used for the default inventory location.
 */
using Lorrania.BusinessObjects.Utilities;

namespace Lorrania.BusinessObjects.Code
{
    public class InventoryLocationCode
    {
        public const string DefaultCode = "999";
    }
}
