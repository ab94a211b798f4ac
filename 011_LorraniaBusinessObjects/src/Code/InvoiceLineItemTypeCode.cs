/*
 * String codes "001" to "004" for invoice line item types: standard item, RMA, miscellaneous
 * charge and miscellaneous. The class name differs from the file name.
 */
namespace Lorrania.BusinessObjects.Code
{
    using System.Data.Linq;
    using System.Linq.Expressions;

    public class InvoiceLineItemTypeCode
    {
        //标准
        public const string StandardItem = "001";
        //功能名称不明
        public const string RMA = "002";
        //其他费用
        public const string MiscellaneousCharge = "003";
        //其他
        public const string Miscellaneous = "004";
    }
}
