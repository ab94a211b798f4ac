/*
 * Fixed string codes "001" to "005" for confirming statement types, such as confirmation of a
 * verbal order or a revised PO.
 */
namespace Lorrania.BusinessObjects.Code
{
    public class ConfirmingStatementTypeCdoe
    {
        public const string ConfirmationOfVerbalOrder = "001";
        public const string InternalUseOnly = "002";
        public const string QuotationUseOnly = "003";
        public const string RevisedPO = "004";
        public const string ConfirmationReceived = "005";
    }
}
