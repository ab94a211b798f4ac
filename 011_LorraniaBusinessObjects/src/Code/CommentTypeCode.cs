/*
 * Comment type codes in two forms: integer ids for the common and RFQ types, and three-digit
 * string codes grouped by hundreds. The first digit names the owning area: 1xx machine maintenance
 * and items, 2xx RFQ, 3xx quote, 4xx router, 5xx work order, 6xx sales order, 7xx purchase order
 * and 8xx maintenance requests.
 */
namespace Lorrania.BusinessObjects.Code
{
    public class CommentTypeCode
    {     
        //正常注释类型
        public const int   ID_COMMENT_TYPE_COMMON = 1;
        //RFQ
        public const int   ID_COMMENT_TYPE_RFQ = 2;

        //正常注释类型
        public const string Common = "001";
        //机器维保
        public const string Maintenance = "100";
        //物品
        public const string Item = "101";
        //RFQ
        public const string RFQ = "200";
        //报价
        public const string Quote = "300";
        //工艺路线
        public const string Router = "400";
        /// <summary>
        /// Each sub-kind takes its group's hundred plus a running number, so router 400 is followed
        /// by 401 and 402.
        /// </summary>
        public const string Router_Comment = "401";
        public const string Router_WorkCenter_Comment = "402";
        //工单
        public const string WorkOrder = "500";
        public const string WorkOrder_WorkOrder_Comment = "501";
        public const string WorkOrder_Router_Comment = "502";
        public const string WorkOrder_Assembly = "503";
        //销售单
        public const string SalesOrder = "600";
        public const string SalesOrder_Misc_Shipping = "601";
        public const string SalesOrder_Misc_Manufacturing = "602";
        public const string SalesOrder_Misc_Comment = "603";
        //采购单
        public const string PurchsaeOrder_Comments = "700";
        public const string PurchsaeOrder_NotifyComments = "701";
        public const string PurchsaeOrderLine_Comments = "702";
        public const string PurchsaeOrderLine_NotifyComments = "703";
        //机器修维
        public const string MachineMaintenanceScheduleRequestMaintenance_Causes = "801";
        public const string MachineMaintenanceScheduleRequestMaintenance_Description = "802";
    }
}
