namespace Lorrania.BusinessObjects.Enums
{
    /// <summary>
    /// Which work centers of a router RouterWorkCenterDao.FindByRouterId returns; names it does not
    /// single out return them all.
    /// </summary>
    public enum FindByRouterTypeId
    {
        RouterWorkCenters, RouterWorkCentersWithItem, RouterWorkCentersWithItemRouter,
        RouterWorkCentersWithItemAndItemRouter, RouterWorkCentersWithWorkCenter,
        AllRouterWorkCenters, AllChildRouterWorkCenters, Default, ByRouting, MRP, OnlyOutSideProcessing,
        Details = RouterWorkCentersWithItem, ItemRouter = RouterWorkCentersWithItemRouter,
        RouterWorkCenter = RouterWorkCentersWithWorkCenter
    }
}
