/*
 * Options of the quality control screens and report. Synonyms share the value of the option they
 * stand for (QCSortOptionsEnum: the screen's NoSort and the criteria's QC_SORTOPTION_NONE are the
 * DAO's SortChoiceOne, "no sort").
 */
namespace Lorrania.BusinessObjects.Enums
{
    public class QualityControlDictionary
    {
        public enum QCDateRangeOptionsEnum { QC_ASSIGNED_NONE, Received, Approved }

        public enum QCSortOptionsEnum
        {
            SortChoiceOne, Received, Inspected, Completed, RMA, WorkCenter, Department,
            NoSort = SortChoiceOne, QC_SORTOPTION_NONE = SortChoiceOne
        }

        public enum QCTypeEnum
        {
            NONE, ITEM, Customer, BOM, Job, PurchaseOrderReceiving, SalesOrderAgents, WorkOrder,
            PO = PurchaseOrderReceiving, SO = SalesOrderAgents, WO = WorkOrder
        }
    }
}
