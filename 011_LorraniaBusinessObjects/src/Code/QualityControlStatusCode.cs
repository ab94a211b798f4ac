/*
 * Two string codes marking a quality control check as open or closed.
 */
namespace Lorrania.BusinessObjects.Code
{
    public class QualityControlStatusCode
    {
        //未检验完
        public const string Open = "001";
        //检验完成
        public const string Closed = "002";
    }
}
