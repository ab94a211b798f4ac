/*
 * Release quantities that ReleaseWorkOrder's "Manage Fab Quantities For Common Parts" sets: a part
 * (router) that stands in several places of the work order's tree is fabricated in one batch, by
 * its first release, and the other releases of that part pull their quantity from what it makes.
 * A common assembly (a router that is the ParentRouterFK of other releases) keeps its fabrication in
 * each place: the save drops every child release of a router once one of its releases fabricates none.
 */
using System.Collections.Generic;
using System.Linq;
using Lorrania.BusinessObjects;

namespace Lorrania.WorkOrders.Util
{
    public static class WorkOrderReleaseUtil
    {
        public static void ManageFabQuantitiesForCommonParts(List<WorkOrderRelease> workOrderReleaseList)
        {
            // The first release is the work order itself, as in PullAllWorkOrderRelease.
            foreach (var commonPart in workOrderReleaseList.Skip(1).Where(r => r.RouterFK != null).GroupBy(r => r.RouterFK)
                .Where(g => g.Count() > 1 && !workOrderReleaseList.Any(r => r.ParentRouterFK == g.Key)))
            {
                decimal quantityFab = commonPart.Sum(r => r.QuantityToFabricate ?? 0);
                foreach (WorkOrderRelease workOrderRelease in commonPart.Skip(1))
                {
                    workOrderRelease.QuantityToPull = (workOrderRelease.QuantityToPull ?? 0) + (workOrderRelease.QuantityToFabricate ?? 0);
                    SetFabQuantities(workOrderRelease, 0);
                }
                SetFabQuantities(commonPart.First(), quantityFab);
            }
        }

        private static void SetFabQuantities(WorkOrderRelease workOrderRelease, decimal quantityFab)
        {
            workOrderRelease.QuantityToFabricate = quantityFab;
            workOrderRelease.QuantityHardware = quantityFab;
            workOrderRelease.QuantityMaterial = quantityFab;
            workOrderRelease.QuantityOutsideProcessing = quantityFab;
            workOrderRelease.IsChanged = true;
        }
    }
}
