/*
 * String codes for the minimum, lot and exact reorder policies.
 */
namespace Lorrania.BusinessObjects.Code
{
    public class ReorderPolicyCode
    {
        public const string Minimum = "001";
        public const string Lot = "002";
        public const string Exact = "003";
    }
}
