/*
 * Fixed three-digit string codes for the material status of a work order assembly's bill of
 * materials, running from released through ordered, received, issued and pulled to fabricating.
 */
namespace Lorrania.BusinessObjects.Code
{
    public class WorkOrderAssemblyBOMStatusCode
    {
        public const string Released = "001";
        //选料状态,订购
        public const string Ordered = "002";
        //选料状态,接收部分
        public const string ReceivedPartial = "003";
        //选料状态, 接收全部
        public const string ReceivedAll = "004";
        //选料状态,已发出
        public const string Issued = "005";
        //选料状态,已拉取
        public const string Pull = "006";
        public const string Fabricating = "007";
    }
}
