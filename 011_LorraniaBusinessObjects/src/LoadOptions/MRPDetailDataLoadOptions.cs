/*
 * Adds nine independent bool flags to BaseDataLoadOptions<MRPDetail>, each false until set. Every
 * name ends in MRPDetail, so each pairs one related entity directly with the detail row.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
    public class MRPDetailDataLoadOptions : BaseDataLoadOptions<MRPDetail>
    {
        public bool ItemLoadWithMRPDetail { get; set; }
        public bool MRPLoadWithMRPDetail { get; set; }
        public bool ParentRouterLoadWithMRPDetail { get; set; }
        public bool RouterLoadWithMRPDetail { get; set; }
        public bool SalesOrderLoadWithMRPDetail { get; set; }
        public bool SalesOrderLineLoadWithMRPDetail { get; set; }
        public bool SalesOrderLineLotLoadWithMRPDetail { get; set; }
        public bool WorkOrderLoadWithMRPDetail { get; set; }
        public bool WorkOrderReleaseLoadWithMRPDetail { get; set; }
    }
}
