/*
 * Builds, copies into, saves and changes the state of work orders and their related records, all
 * through static helpers that fetch data managers from ManagerFactory and read lookup lists from
 * CachedData. A new work order gets its defaults from CreateWorkOrder, is filled from a customer,
 * item or router, and then expands into a release list. CreateWorkOrderRelease walks the router's
 * work-center links recursively, building one release per sub-router with multiplied quantities
 * and chained due dates. The other release methods edit that same list in place and depend on its
 * order, with the main release first. Completions, closing, cancelling, holding and unreleasing
 * each reload the work order by id, change it, write an activity log entry and save.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Lorrania.Client.UIManager;
using Lorrania.Services;
using Lorrania.Resources;
using Lorrania.Persistence;
using Lorrania.Services.WorkOrders.Service;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;

namespace Lorrania.Client.Util
{
    /// <summary>
    /// Carries a work order and a user as instance properties; every other member is a static
    /// helper that takes all its inputs as arguments.
    /// </summary>
    public class WorkOrderParameter
    {
        private WorkOrder _workOrder;
        private User _user;

        #region Getter/Setter
        public WorkOrder WorkOrder
        {
            get { return _workOrder; }
            set { _workOrder = value; }
        }

        public User User
        {
            get { return _user; }
            set { _user = value; }
        }
        #endregion

        public WorkOrderParameter()
        {
            
        }

        /// <summary>
        /// Persists the given work order through the work order manager; when ManagerFactory has no
        /// such manager the call quietly does nothing, so the caller gets no signal that nothing
        /// was saved.
        /// </summary>
        public static void SaveWorkOrder(WorkOrder workOrder)
        {
            IWorkOrderManager manager = ManagerFactory.GetInstance().GetManager<IWorkOrderManager>();
            if (manager == null)
                return;
            manager.Save(workOrder);
        }

        /// <summary>
        /// Returns a new, unsaved work order with every quantity, cost and flag set to an explicit
        /// zero or false, so later code can add to the totals without null checks; only the
        /// division, status and dates come from outside data.
        /// </summary>
        public static WorkOrder CreateWorkOrder(LorraniaUserContext user)
        {
            WorkOrder workOrder = new WorkOrder();
            workOrder.WorkOrderTotal = new WorkOrderTotal();
            workOrder.CreateDate = DateTime.Today;
            // Looks up the division in the cached list by the id of the user's current division;
            // if that id is not in the cache the work order's Division stays null, and if
            // CurrentDivision itself is null this line throws.
            workOrder.Division = CachedData.DivisionList.Where(division1 => division1.Id == user.CurrentDivision.Id).FirstOrDefault();
            // Uses the cached status whose code is "002", the same code
            // WorkOrderCompletionValidation requires before a completion is accepted, so a freshly
            // created order can take completions.
            workOrder.WorkOrderStatus = CachedData.WorkOrderStatusList.Where(wosl => wosl.Code == "002")
                .FirstOrDefault();
            // Each estimated and rework cost pair starts at zero; WorkOrderCompletion later adds
            // to QuantityCompleted, and its null check there is only a fallback for orders not
            // built here.
            workOrder.WorkOrderTotal.DirectLaborEstimated = 0;
            workOrder.WorkOrderTotal.DirectLaborRework = 0;
            workOrder.WorkOrderTotal.EmployeeOverheadEstimated = 0;
            workOrder.WorkOrderTotal.EmployeeOverheadRework = 0;
            workOrder.WorkOrderTotal.HardwareCostsEstimated = 0;
            workOrder.WorkOrderTotal.HardwareCostsRework = 0;
            workOrder.WorkOrderTotal.HoursLeft = 0;
            workOrder.WorkOrderTotal.TotalReworkHours = 0;
            // The last transaction and last worked dates take the current time, while CreateDate
            // above takes only today's date with no time part.
            workOrder.WorkOrderTotal.LastTransactionDate = DateTime.Now;
            workOrder.WorkOrderTotal.LastWorkedDate = DateTime.Now;
            workOrder.WorkOrderTotal.MaterialCostsEstimated = 0;
            workOrder.WorkOrderTotal.MaterialCostsRework = 0;
            workOrder.WorkOrderTotal.OutsideProcessingCostsEstimated = 0;
            workOrder.WorkOrderTotal.OutsideProcessingCostsRework = 0;
            workOrder.WorkOrderTotal.ProductCostsEstimated = 0;
            workOrder.WorkOrderTotal.ProductCostsRework = 0;
            workOrder.WorkOrderTotal.ProfitEstimated = 0;
            workOrder.WorkOrderTotal.ProfitRework = 0;
            workOrder.WorkOrderTotal.QuantityCompleted = 0;
            workOrder.WorkOrderTotal.SalesCommissionsEstimated = 0;
            workOrder.WorkOrderTotal.SalesCommissionsRework = 0;
            workOrder.WorkOrderTotal.SalesRevenuesEstimated = 0;
            workOrder.WorkOrderTotal.SalesRevenuesRework = 0;
            workOrder.WorkOrderTotal.TotalActualHours = 0;
            workOrder.WorkOrderTotal.TotalEstimatedHours = 0;
            workOrder.WorkOrderTotal.WorkCenterOverheadEstimated = 0;
            workOrder.WorkOrderTotal.WorkCenterOverheadRework = 0;
            // Order-level quantities and flags start at zero or false; CopyFromCustomer may later
            // overwrite several of these flags with the customer's values.
            workOrder.QuantityFab = 0;
            workOrder.QuantityRequired = 0;
            workOrder.ExpediterNumber = 0;
            workOrder.CertificationOfPerformanceRequired = false;
            workOrder.DoNotShowThoseWithFixedSchedules = false;
            workOrder.DoNotShowThoseSayingDoNotSchedule = false;
            workOrder.MaterialApprovedSupplierRequired = false;
            workOrder.MRPQuantity = 0;
            workOrder.OutsideProcessingApprovedSupplierRequired = false;
            workOrder.PopUpNotifyWOCommentsBit = false;
            workOrder.Printed = false;
            workOrder.RequiresSource = false;
            workOrder.UserDefinedBit1 = false;
            workOrder.UserDefinedBit2 = false;
            workOrder.UserDefinedBit3 = false;


            return workOrder;
        }

        /// <summary>
        /// Sets the customer on the work order and copies the customer's supplier, certification,
        /// source and priority settings onto it; a null work order makes the call a no-op.
        /// </summary>
        public static void CopyFromCustomer(WorkOrder workOrder, Party customer)
        {
            if (workOrder != null)
            {
                workOrder.Customer = customer;
                // A null customer clears every copied field to null rather than leaving the
                // previous customer's values behind, so switching to no customer does not keep
                // stale requirements.
                if (customer != null)
                {
                    workOrder.HardwareApprovedSupplierRequired = customer.HardwareApprovedSupplierRequired;
                    workOrder.HardwareCertification = customer.HardwareCertification;
                    workOrder.MaterialApprovedSupplierRequired = customer.MaterialApprovedSupplierRequired;
                    workOrder.MaterialCertification = customer.MaterialCertification;
                    workOrder.OutsideProcessingApprovedSupplierRequired = customer.OutsideProcessingApprovedSupplierRequired;
                    workOrder.OutsideProcessingCertification = customer.OutsideProcessingCertification;
                    workOrder.CertificationOfPerformanceRequired = customer.CertificationOfPerformanceRequired;
                    workOrder.RequiresSource = customer.RequiresSource;
                    workOrder.Priority = customer.Priority;
                }

                else
                {
                    workOrder.HardwareApprovedSupplierRequired = null;
                    workOrder.HardwareCertification = null;
                    workOrder.MaterialApprovedSupplierRequired = null;
                    workOrder.MaterialCertification = null;
                    workOrder.OutsideProcessingApprovedSupplierRequired = null;
                    workOrder.OutsideProcessingCertification = null;
                    workOrder.CertificationOfPerformanceRequired = null;
                    workOrder.RequiresSource = null;
                    workOrder.Priority = null;
                }
            }
        }

        /// <summary>
        /// Links the item and copies its part number, revision and description; as with the
        /// customer, a null item clears those three fields and a null work order does nothing.
        /// </summary>
        public static void CopyFromItem(WorkOrder workOrder, Item item)
        {
            if (workOrder != null)
            {
                workOrder.Item = item;
                if (item != null)
                {
                    workOrder.PartNumber = item.PartNumber;
                    workOrder.Revision = item.Revision;
                    workOrder.ItemDescription = item.Description;
                }

                else
                {
                    workOrder.PartNumber = null;
                    workOrder.Revision = null;
                    workOrder.ItemDescription = null;
                }
            }
        }

        /// <summary>
        /// Picks a tiered unit price from the item for the given quantity and writes it to the
        /// issuing's Cost, checking the highest tier first so the largest threshold the quantity
        /// reaches wins.
        /// </summary>
        public static void CopyPriceFromItem(WorkOrderIssuing workOrderIssuing, Item item, decimal quantity)
        {
            decimal? price;
            price = null;
            if (item != null)
            {
                // Tiers are checked from 8 down to 2, and a tier with no quantity set is skipped.
                // For example, with Quantity2 = 10, Quantity3 = 50 and the rest empty, a quantity
                // of 30 fails tier 3 and matches tier 2, giving Price2, while 60 gives Price3.
                if (quantity >= item.Quantity8 && item.Quantity8.HasValue)
                {
                    price = item.Price8;
                }
                else if (quantity >= item.Quantity7 && item.Quantity7.HasValue)
                {
                    price = item.Price7;
                }
                else if (quantity >= item.Quantity6 && item.Quantity6.HasValue)
                {
                    price = item.Price6;
                }
                else if (quantity >= item.Quantity5 && item.Quantity5.HasValue)
                {
                    price = item.Price5;
                }
                else if (quantity >= item.Quantity4 && item.Quantity4.HasValue)
                {
                    price = item.Price4;
                }
                else if (quantity >= item.Quantity3 && item.Quantity3.HasValue)
                {
                    price = item.Price3;
                }
                else if (quantity >= item.Quantity2 && item.Quantity2.HasValue)
                {
                    price = item.Price2;
                }
                else
                {
                    // Below every defined threshold, or when no thresholds are set, Price1 is the
                    // fallback.
                    price = item.Price1;
                }
            }

            // A null item, or a null price in the chosen tier, leaves the existing Cost untouched
            // instead of clearing it.
            if (price != null)
            {
                workOrderIssuing.Cost = price;
            }
        }

        /// <summary>
        /// Loads the router by id and attaches it to the work order, then returns the same work
        /// order instance that was passed in.
        /// </summary>
        public static WorkOrder AddRouter(WorkOrder workOrder, int RouterId)
        {
            IRouterManager manager = ManagerFactory.GetInstance().GetManager<IRouterManager>();

            // The router manager is used without a null check, unlike the other helpers, so
            // ManagerFactory must have it registered here.
            workOrder.Router = manager.FindById(RouterId);

            // When no router has that id, Router becomes null and the item description, part
            // number and revision keep their earlier values.
            if (workOrder.Router != null)
            {
                workOrder.ItemDescription = workOrder.Router.ItemDescription;
                workOrder.PartNumber = workOrder.Router.PartNumber;
                workOrder.Revision = workOrder.Router.Revision;
            }

            return workOrder;
        }

        /// <summary>
        /// Deletes the work order inside a LorraniaTransaction and reports failure by returning the
        /// exception instead of throwing it; a null return means the delete went through.
        /// </summary>
        public static Exception DeleteWorkOrder(WorkOrder order)
        {
            IWorkOrderManager manager = ManagerFactory.GetInstance().GetManager<IWorkOrderManager>();

            try
            {
                using (LorraniaTransaction transaction = new LorraniaTransaction())
                {
                    manager.Delete(order);
                    // Complete is reached only after Delete returns; an exception from Delete
                    // skips it and leaves the using block by disposal alone.
                    transaction.Complete();
                }
            }
            catch (Exception ex)
            {
                return ex;
            }
            return null;
        }

        /// <summary>
        /// based on the work order and the work order release selected, create a new WorkOrderCompletion object
        /// </summary>
        /// <param name="workOrder"></param>
        /// <param name="workOrderRelease"></param>
        /// <param name="userID"></param>
        /// <returns></returns>
        public static WorkOrderCompletion CreateWorkOrderCompletion(WorkOrder workOrder, WorkOrderRelease workOrderRelease, int userID)
        {
            // Both managers are needed to reload the work order and release from storage; if
            // either is missing the method returns null instead of a partly built completion.
            IWorkOrderManager manager = ManagerFactory.GetInstance().GetManager<IWorkOrderManager>();
            IWorkOrderReleaseManager workOrderReleaseManager = ManagerFactory.GetInstance().GetManager<IWorkOrderReleaseManager>();

            if (manager == null || workOrderReleaseManager == null)
                return null;

            WorkOrderCompletion woCompletion = new WorkOrderCompletion();

            // The completion is stamped with the current time. The work order and release below
            // are taken from fresh FindById lookups instead of the passed objects, so unsaved
            // edits on the arguments are not carried into the completion.
            woCompletion.DateStamp = DateTime.Now;
            if (workOrder != null)
            {
                woCompletion.WorkOrder = manager.FindById(workOrder.Id);
            }
            if (workOrderRelease != null)
            {
                WorkOrderRelease dbWorkOrderRelease = workOrderReleaseManager.FindById(workOrderRelease.Id);
                woCompletion.WorkOrderRelease = dbWorkOrderRelease;

                // The null test is on the passed release's MainItem, but the item assigned is the
                // one on the reloaded release.
                if (workOrderRelease.MainItem != null)
                    woCompletion.Item = dbWorkOrderRelease.MainItem;
                // Only the main release, the one CreateWorkOrderRelease builds with no parent
                // router, gets a proposed quantity; child releases start at zero.
                if (workOrderRelease.ParentRouter == null)
                {
                    decimal quantityToFabricate = 0;
                    if (dbWorkOrderRelease.QuantityToFabricate != null)
                        quantityToFabricate = (decimal)dbWorkOrderRelease.QuantityToFabricate;

                    decimal quantityShipped = 0;
                    if (dbWorkOrderRelease.QuantityShipped != null)
                        quantityShipped = (decimal)dbWorkOrderRelease.QuantityShipped;

                    // The proposed quantity is what is left to ship, never negative. For example,
                    // with 100 to fabricate and 30 shipped it is 70; with 120 shipped it is 0; a
                    // null value on either side counts as 0.
                    if (quantityToFabricate > quantityShipped)
                        woCompletion.Quantity = (quantityToFabricate - quantityShipped);
                    else
                        woCompletion.Quantity = 0;
                }
                else
                {
                    woCompletion.Quantity = 0;
                }
            }
            // The completing user is looked up in the cached user list by id and is null if the id
            // is not cached, which WorkOrderCompletionValidation later rejects.
            woCompletion.User = CachedData.UserList.Where(user1 => user1.Id == userID).FirstOrDefault();

            return woCompletion;
        }

        /// <summary>
        /// Save the work order completion
        /// </summary>
        /// <param name="workOrderCompletion"></param>
        /// <param name="workOrderId"></param>
        public static void SaveWorkOrderCompletion(WorkOrderCompletion workOrderCompletion, int workOrderId)
        {
            // Records a completion by first posting an inventory transaction, then saving the
            // completion against the reloaded work order, then logging the activity; a missing
            // manager skips all three steps.
            IWorkOrderCompletionManager woCompleteManager = ManagerFactory.GetInstance().GetManager<IWorkOrderCompletionManager>();

            if (woCompleteManager == null)
                return;

            IWorkOrderManager woManager = ManagerFactory.GetInstance().GetManager<IWorkOrderManager>();
            if (woManager == null)
                return;

            // The casts need ItemInventoryLocationFK, Quantity and Cost to have values, and Item
            // must be set; a null in any of them throws before anything is written. The
            // transaction uses code "009" and the given work order id.
            InventoryParameter ip = new InventoryParameter(workOrderCompletion.Item.Id, (int)workOrderCompletion.ItemInventoryLocationFK, "009", (decimal)workOrderCompletion.Quantity, (decimal)workOrderCompletion.Cost, false, workOrderId);
            ip.SaveItemInventoryTransaction(workOrderCompletion.User);

            // The work order is reloaded by id so the completion is linked to the stored record,
            // not to whatever instance the caller holds.
            workOrderCompletion.WorkOrder = woManager.FindById(workOrderId);
            woCompleteManager.Save(workOrderCompletion);
            // The activity entry uses code "036" and is tied to the work order id, and its user
            // comes from UserFK, which therefore must be set.
            ActivityLog activityLog = Client.Log.LogActivity.CreatedBasicLog((int)workOrderCompletion.UserFK, "036",
                String.Empty, String.Empty, String.Empty);
            activityLog.WorkOrderFK = workOrderId;
            Client.Log.LogActivity.SaveActivityLog(activityLog);
        }

        /// <summary>
        /// Create WorkOrder Release List.
        /// Order matters, the input is main WorkOrder
        /// Loop through Router.
        /// </summary>
        public static List<WorkOrderRelease> CreateWorkOrderRelease(WorkOrder workOrder, LorraniaUserContext userContext)
        {
            // Each guard returns null, so callers must tell apart a null result (missing manager,
            // work order, router or link data) from an empty list; when the method succeeds the
            // list always holds at least the main release.
            IRouterManager routerManager = ManagerFactory.GetInstance().GetManager<IRouterManager>();
            if (routerManager == null)
                return null;

            IRouterWorkCenterManager routerWorkCenterManager = ManagerFactory.GetInstance().GetManager<IRouterWorkCenterManager>();
            if (routerWorkCenterManager == null)
                return null;

            if (workOrder == null)
                return null;

            Router currentRouter = workOrder.Router;
            if (currentRouter == null)
                return null;

            // The router is reloaded by id so its ProductDays, Item and work-center data come from
            // storage and not from the possibly stale instance on the work order.
            currentRouter = routerManager.FindById(currentRouter.Id);
            if (currentRouter == null)
                return null;

            // This single list is passed down the whole recursion, which filters it by each nested
            // router's id, so nested releases appear only for routers whose work-center rows are
            // in it.
            List<RouterWorkCenter> routerWorkCenterList = routerWorkCenterManager.FindByRouterId2(currentRouter.Id, true);

            if (routerWorkCenterList == null)
                return null;

            // Null work order quantities count as zero, which makes every child quantity zero as
            // well because children are multiples of these.
            decimal quantityRequired = 0;
            if (workOrder.QuantityRequired != null)
                quantityRequired = (decimal)workOrder.QuantityRequired;

            decimal quantityFab = 0;
            if (workOrder.QuantityFab != null)
                quantityFab = (decimal)workOrder.QuantityFab;

            DateTime? dueDate = workOrder.DueDate;

            int productDays = 0;
            if(currentRouter != null && currentRouter.ProductDays != null)
                productDays = (int)currentRouter.ProductDays;

            List<WorkOrderRelease> workOrderReleaseList = new List<WorkOrderRelease>();

            // The main release stands for the work order's own router; its ParentRouter stays
            // null, and CreateWorkOrderCompletion and the reset code use that to find it again.
            WorkOrderRelease workOrderReleaseMain = new WorkOrderRelease();
            workOrderReleaseMain.ParentRouter = null;
            workOrderReleaseMain.ChildRouter = currentRouter;
            workOrderReleaseMain.MainItem = currentRouter.Item;
            workOrderReleaseMain.WorkOrder = workOrder;
            workOrderReleaseMain.QuantityRequired = quantityRequired;
            // Hardware, material and outside processing quantities mirror the fabricate quantity,
            // and nothing is pulled from inventory or shipped yet.
            workOrderReleaseMain.QuantityToFabricate = quantityFab;            
            workOrderReleaseMain.QuantityHardware = quantityFab;            
            workOrderReleaseMain.QuantityMaterial = quantityFab;            
            workOrderReleaseMain.QuantityOutsideProcessing = quantityFab;            

            workOrderReleaseMain.QuantityToPull = 0;
            workOrderReleaseMain.QuantityShipped = 0;            
            if (dueDate != null)
            {
                // The main due date is derived by CalculateDate.GetPastDate from the work order
                // due date and the router's ProductDays plus one; with no work order due date,
                // neither the main release nor any child gets a due date.
                workOrderReleaseMain.DueDate = CalculateDate.GetPastDate((DateTime)dueDate, productDays + 1, userContext);
            }

            workOrderReleaseList.Add(workOrderReleaseMain);

            // Children are appended after the main release, which keeps the main release at index
            // 0; PullAllWorkOrderRelease depends on that position.
            CreateChildWorkOrderRelease(quantityRequired, quantityFab, workOrder, currentRouter.Id, workOrderReleaseMain.DueDate, userContext,
                routerWorkCenterList, workOrderReleaseList);

            return workOrderReleaseList;
        }

        /// <summary>
        /// Appends one release for each work center of the given router and recurses into each
        /// child router straight after adding it, so the list comes out depth first: a child is
        /// followed by all of its own descendants before its next sibling.
        /// </summary>
        private static void CreateChildWorkOrderRelease(decimal quantityRequired, decimal quantityFab, WorkOrder workOrder, int routerId, 
            DateTime? dueDate, LorraniaUserContext userContext, List<RouterWorkCenter> routerWorkCenterList, List<WorkOrderRelease> workOrderReleaseList)
        {
            // Work centers of this router are sorted by ItemRouterFK so sibling order is the same
            // on every run. The recursion has no visited set, so the router links must not loop
            // back to a router already on the path.
            List<RouterWorkCenter> filteredRouterWorkCenterList = routerWorkCenterList.Where(
                routerWorkCenter1 => routerWorkCenter1.RouterFK == routerId
                ).OrderBy(routerWorkCenter1 => routerWorkCenter1.ItemRouterFK).ToList();

            for (int i = 0, count = filteredRouterWorkCenterList.Count; i < count; i++)
            {
                RouterWorkCenter currentRouterWorkCenter = filteredRouterWorkCenterList[i];
                // Quantities multiply down the tree. For example, a work order fabricating 10, a
                // child needing 3 per parent and a grandchild needing 2 per child give 30 and then
                // 60. A null per-parent quantity counts as 0 and zeroes that whole branch.
                decimal quantityRequiredMultiplier = 0;
                if (currentRouterWorkCenter.QuantityRequired != null)
                    quantityRequiredMultiplier = (decimal)currentRouterWorkCenter.QuantityRequired;
                decimal newQuantityRequired = quantityRequired * quantityRequiredMultiplier;
                decimal newQuantityFab = quantityFab * quantityRequiredMultiplier;

                Router currentRouter = currentRouterWorkCenter.MasterRouter;
                Router currentChildRouter = currentRouterWorkCenter.ItemRouter;
                WorkOrderRelease workOrderRelease = new WorkOrderRelease();
                workOrderRelease.ParentRouter = currentRouter;
                workOrderRelease.ChildRouter = currentChildRouter;
                workOrderRelease.MainItem = currentChildRouter != null ? currentChildRouter.Item : null;
                workOrderRelease.WorkOrder = workOrder;
                // When the work center is marked to pull from inventory, the scaled fabricate
                // quantity goes to QuantityToPull and all fabrication quantities are zero;
                // otherwise it is fabricated and nothing is pulled.
                if (currentRouterWorkCenter.SetStatusToPullFromInventory != null && (bool)currentRouterWorkCenter.SetStatusToPullFromInventory)
                {
                    workOrderRelease.QuantityRequired = newQuantityRequired;
                    workOrderRelease.QuantityToFabricate = 0;
                    workOrderRelease.QuantityHardware = 0;
                    workOrderRelease.QuantityMaterial = 0;
                    workOrderRelease.QuantityOutsideProcessing = 0;
                    workOrderRelease.QuantityToPull = newQuantityFab;
                }
                else
                {
                    workOrderRelease.QuantityRequired = newQuantityRequired;
                    workOrderRelease.QuantityToFabricate = newQuantityFab;
                    workOrderRelease.QuantityHardware = newQuantityFab;
                    workOrderRelease.QuantityMaterial = newQuantityFab;
                    workOrderRelease.QuantityOutsideProcessing = newQuantityFab;
                    workOrderRelease.QuantityToPull = 0;
                }
                workOrderRelease.QuantityShipped = 0;

                // A work center with no child router still gets a release, but with no MainItem,
                // no product days of its own and no further recursion.
                int childProductDays = 0;
                if (currentChildRouter != null && currentChildRouter.ProductDays != null)
                    childProductDays = (int)currentChildRouter.ProductDays;

                if (dueDate != null)
                {
                    // Each child's due date is derived from its parent release's due date and the
                    // child router's ProductDays plus one, so dates step down one level at a time
                    // through the tree.
                    workOrderRelease.DueDate = CalculateDate.GetPastDate((DateTime)dueDate, childProductDays + 1, userContext);
                }
                
                // The release is added before the recursive call, which keeps each parent ahead of
                // its children in the list.
                workOrderReleaseList.Add(workOrderRelease);
                if( currentChildRouter != null )
                    CreateChildWorkOrderRelease(newQuantityRequired, newQuantityFab, workOrder, currentChildRouter.Id, workOrderRelease.DueDate, userContext, routerWorkCenterList, workOrderReleaseList);
            }
        }

        /// <summary>
        /// Recalculate the duedate based on the selected work order workorderrelease
        /// </summary>
        /// <param name="workOrderReleaseList"></param>
        /// <param name="workOrder"></param>
        /// <param name="userContext"></param>
        public static void RecalculateWorkOrderReleaseDueDates(List<WorkOrderRelease> workOrderReleaseList, WorkOrder workOrder, LorraniaUserContext userContext)
        {
            // Recomputes due dates on an existing release list after the work order's due date or
            // routers change; quantities are left alone.
            Router currentRouter = workOrder.Router;
            if (currentRouter == null)
                return;

            DateTime? dueDate = workOrder.DueDate;

            int productDays = 0;
            if(currentRouter != null && currentRouter.ProductDays != null)
                productDays = (int)currentRouter.ProductDays;

            // The main release is found by matching RouterFK to the work order's router id; the
            // first match is used.
            WorkOrderRelease workOrderRelease = workOrderReleaseList.Where(
                    workOrderRelease1 => workOrderRelease1.RouterFK == currentRouter.Id
                ).FirstOrDefault();

            if (workOrderRelease != null)
            {
                if (dueDate != null)
                {
                    workOrderRelease.DueDate = CalculateDate.GetPastDate((DateTime)dueDate, productDays + 1, userContext);
                }

                // Children are then found by parent router id starting from the main release, so a
                // release whose ParentRouterFK does not fit this chain keeps its old date.
                RecalculateChildWorkOrderReleaseDueDates(currentRouter.Id, workOrderRelease.DueDate, workOrderReleaseList, userContext);
            }
            else
            {
                // Without a main release no dates change and the user gets a localized warning
                // instead.
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableToRecalculateWorkOrderReleaseDates"));
            }
        }

        /// <summary>
        /// Sets the due date of each release whose ParentRouterFK equals the given router id, then
        /// recurses with that release's child router and new date, walking the tree top down.
        /// </summary>
        public static void RecalculateChildWorkOrderReleaseDueDates(int routerId, DateTime? dueDate, List<WorkOrderRelease> workOrderReleaseList, LorraniaUserContext userContext)
        {
            // Filtering the full list by ParentRouterFK at every level means each call scans the
            // whole list, and a release with a null ParentRouterFK never matches a router id.
            List<WorkOrderRelease> filteredWorkOrderReleaseList = workOrderReleaseList.Where(
                 workOrderRelease1 => workOrderRelease1.ParentRouterFK == routerId
                ).ToList();

            for (int i = 0, count = filteredWorkOrderReleaseList.Count; i < count; i++)
            {
                WorkOrderRelease workOrderRelease = filteredWorkOrderReleaseList[i];
                Router currentRouter = workOrderRelease.ChildRouter;
                int productDays = 0;
                if (currentRouter != null && currentRouter.ProductDays != null)
                    productDays = (int)currentRouter.ProductDays;

                if (dueDate != null)
                {
                    // A null parent date leaves the child's existing date in place, and the
                    // recursion then passes that existing date on to the next level.
                    workOrderRelease.DueDate = CalculateDate.GetPastDate((DateTime)dueDate, productDays + 1, userContext);
                }
                
                // The recursion reads ChildRouter.Id, so every release reached here must have its
                // child router loaded.
                RecalculateChildWorkOrderReleaseDueDates(currentRouter.Id, workOrderRelease.DueDate, workOrderReleaseList, userContext);
            }
        }

        /// <summary>
        /// Fills in whichever of fabricate or pull the user left empty or zero, so the two add up
        /// to the required quantity, and flags each changed release with IsChanged.
        /// </summary>
        public static void RecalculateWorkOrderReleaseQuantityToFabAndPull(List<WorkOrderRelease> workOrderReleaseList)
        {
            for (int i = 0, count = workOrderReleaseList.Count; i < count; i++)
            {
                WorkOrderRelease workOrderRelease = workOrderReleaseList[i];
                decimal quantityRequired;
                decimal quantityFab;
                decimal quantityPull;
                decimal? newPull;

                // Releases with no required quantity are skipped entirely.
                if (workOrderRelease.QuantityRequired != null)
                {
                    quantityRequired = (decimal)workOrderRelease.QuantityRequired;

                    if (workOrderRelease.QuantityToFabricate != null)
                    {
                        quantityFab = (decimal)workOrderRelease.QuantityToFabricate;
                        // With a non-zero fabricate quantity, the shortfall goes to pull only if
                        // pull is zero. For example, 10 required with 6 to fabricate sets pull to
                        // 4; with 12 to fabricate the shortfall floors at 0 and pull is left as it
                        // was.
                        if (quantityFab != 0)
                        {
                            quantityPull = 0;
                            if (workOrderRelease.QuantityToPull != null)
                                quantityPull = (decimal)workOrderRelease.QuantityToPull;

                            if (quantityPull == 0)
                            {
                                newPull = quantityRequired - quantityFab;
                                newPull = newPull < 0 ? 0 : newPull;
                                if (newPull != 0)
                                {
                                    workOrderRelease.QuantityToPull = (decimal)newPull;
                                }
                            }

                            // Whenever fabricate is non-zero, hardware, material and outside
                            // processing are realigned to it and the release is marked changed,
                            // even if pull was already set.
                            workOrderRelease.QuantityHardware = quantityFab;
                            workOrderRelease.QuantityMaterial = quantityFab;
                            workOrderRelease.QuantityOutsideProcessing = quantityFab;
                            workOrderRelease.IsChanged = true;
                        }
                        else
                        {
                            // With zero to fabricate and a non-zero pull, fabricate becomes the
                            // remainder. For example, 10 required with 3 pulled gives 7 to
                            // fabricate; pulling 10 or more gives 0, and then nothing is changed.
                            if (workOrderRelease.QuantityToPull != null)
                            {
                                quantityPull = (decimal)workOrderRelease.QuantityToPull;
                                if (quantityPull != 0)
                                {
                                    quantityFab = quantityRequired - quantityPull;
                                    quantityFab = quantityFab < 0 ? 0 : quantityFab;
                                    if (quantityFab != 0)
                                    {
                                        workOrderRelease.QuantityToFabricate = quantityFab;

                                        workOrderRelease.QuantityHardware = quantityFab;
                                        workOrderRelease.QuantityMaterial = quantityFab;
                                        workOrderRelease.QuantityOutsideProcessing = quantityFab;
                                        workOrderRelease.IsChanged = true;
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // A null fabricate quantity follows the same remainder rule as zero; a
                        // null or zero pull alongside it leaves the release untouched.
                        if (workOrderRelease.QuantityToPull != null)
                        {
                            quantityPull = (decimal)workOrderRelease.QuantityToPull;
                            if (quantityPull != 0)
                            {
                                quantityFab = quantityRequired - quantityPull;
                                quantityFab = quantityFab < 0 ? 0 : quantityFab;
                                if (quantityFab != 0)
                                {
                                    workOrderRelease.QuantityToFabricate = quantityFab;
                                    workOrderRelease.QuantityHardware = quantityFab;
                                    workOrderRelease.QuantityMaterial = quantityFab;
                                    workOrderRelease.QuantityOutsideProcessing = quantityFab;
                                    workOrderRelease.IsChanged = true;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Puts the releases of an existing list back to the quantities and due dates
        /// CreateWorkOrderRelease would give them, editing the matching objects in place instead of
        /// building new ones.
        /// </summary>
        public static void ResetWorkOrderReleaseFabQuantities(List<WorkOrderRelease> workOrderReleaseList, WorkOrder workOrder, LorraniaUserContext userContext)
        {
            IRouterManager routerManager = ManagerFactory.GetInstance().GetManager<IRouterManager>();
            if (routerManager == null)
                return;

            IRouterWorkCenterManager routerWorkCenterManager = ManagerFactory.GetInstance().GetManager<IRouterWorkCenterManager>();
            if (routerWorkCenterManager == null)
                return;

            Router currentRouter = workOrder.Router;
            if (currentRouter == null)
                return;

            // As in CreateWorkOrderRelease, the router and its work-center rows are reloaded, and
            // any missing piece ends the call with no changes.
            currentRouter = routerManager.FindById(currentRouter.Id);
            if (currentRouter == null)
                return;
            List<RouterWorkCenter> routerWorkCenterList = routerWorkCenterManager.FindByRouterId2(currentRouter.Id, true);

            if (routerWorkCenterList == null)
                return;

            decimal quantityRequired = 0;
            if (workOrder.QuantityRequired != null)
                quantityRequired = (decimal)workOrder.QuantityRequired;

            decimal quantityFab = 0;
            if (workOrder.QuantityFab != null)
                quantityFab = (decimal)workOrder.QuantityFab;

            DateTime? dueDate = workOrder.DueDate;

            int productDays = 0;
            if(currentRouter != null && currentRouter.ProductDays != null)
                productDays = (int)currentRouter.ProductDays;

            // The main release is matched on RouterFK; when it is absent nothing is reset,
            // including the children.
            WorkOrderRelease mainWorkOrderRelease = workOrderReleaseList.Where(
                workOrderRelease1 => workOrderRelease1.RouterFK == currentRouter.Id
                ).FirstOrDefault();
            if (mainWorkOrderRelease == null)
                return;
            // The main release goes back to fabricating the whole work order quantity, with
            // nothing pulled or shipped and a due date derived the same way as on creation.
            mainWorkOrderRelease.QuantityRequired = quantityRequired;
            mainWorkOrderRelease.QuantityToFabricate = quantityFab;
            mainWorkOrderRelease.QuantityHardware = quantityFab;
            mainWorkOrderRelease.QuantityMaterial = quantityFab;
            mainWorkOrderRelease.QuantityOutsideProcessing = quantityFab;
            mainWorkOrderRelease.QuantityToPull = 0;
            mainWorkOrderRelease.QuantityShipped = 0;
            if (dueDate != null)
            {
                mainWorkOrderRelease.DueDate = CalculateDate.GetPastDate((DateTime)dueDate, productDays + 1, userContext);
            }

            // Children are reset from the main release's new due date, which may be the old value
            // if the work order has no due date.
            ResetChildWorkOrderReleaseFabQuantities(quantityRequired, quantityFab, currentRouter.Id, mainWorkOrderRelease.DueDate, routerWorkCenterList,
                 workOrderReleaseList, workOrder, userContext);
        }

        /// <summary>
        /// Walks the router work centers as CreateChildWorkOrderRelease does, but finds each
        /// child's existing release by RouterFK instead of adding new ones.
        /// </summary>
        public static void ResetChildWorkOrderReleaseFabQuantities(decimal quantityRequired, decimal quantityFab, int routerId,
                DateTime? dueDate, List<RouterWorkCenter> routerWorkCenterList, List<WorkOrderRelease> workOrderReleaseList, WorkOrder workOrder, LorraniaUserContext userContext)
        {
            List<RouterWorkCenter> filteredRouterWorkCenterList = routerWorkCenterList.Where(
                    routerWorkCenter1 => routerWorkCenter1.RouterFK == routerId
                ).OrderBy(routerWorkCenter1 => routerWorkCenter1.ItemRouterFK).ToList();

            for (int i = 0, count = filteredRouterWorkCenterList.Count; i < count; i++)
            {
                RouterWorkCenter currentRouterWorkCenter = filteredRouterWorkCenterList[i];
                decimal quantityRequiredMultiplier = 0;
                if (currentRouterWorkCenter.QuantityRequired != null)
                    quantityRequiredMultiplier = (decimal)currentRouterWorkCenter.QuantityRequired;
                decimal newQuantityRequired = quantityRequired * quantityRequiredMultiplier;
                decimal newQuantityFab = quantityFab * quantityRequiredMultiplier;

                // Unlike creation, a work center with no child router is skipped here, so a
                // release created for one is never reset.
                Router currentChildRouter = currentRouterWorkCenter.ItemRouter;
                if (currentChildRouter != null)
                {
                    // Only the first release matching the child router id is updated; a repeated
                    // child router in the tree always maps to that same release.
                    WorkOrderRelease workOrderRelease = workOrderReleaseList.Where(
                     workOrderRelease1 => workOrderRelease1.RouterFK == currentChildRouter.Id
                    ).FirstOrDefault();
                    if (workOrderRelease != null)
                    {
                        // The pull-from-inventory flag decides between pulling and fabricating
                        // exactly as on creation, which throws away any manual split made with
                        // RecalculateWorkOrderReleaseQuantityToFabAndPull.
                        if (currentRouterWorkCenter.SetStatusToPullFromInventory != null && (bool)currentRouterWorkCenter.SetStatusToPullFromInventory)
                        {
                            workOrderRelease.QuantityRequired = newQuantityRequired;
                            workOrderRelease.QuantityToFabricate = 0;
                            workOrderRelease.QuantityHardware = 0;
                            workOrderRelease.QuantityMaterial = 0;
                            workOrderRelease.QuantityOutsideProcessing = 0;
                            workOrderRelease.QuantityToPull = newQuantityFab;
                        }
                        else
                        {
                            workOrderRelease.QuantityRequired = newQuantityRequired;
                            workOrderRelease.QuantityToFabricate = newQuantityFab;
                            workOrderRelease.QuantityHardware = newQuantityFab;
                            workOrderRelease.QuantityMaterial = newQuantityFab;
                            workOrderRelease.QuantityOutsideProcessing = newQuantityFab;
                            workOrderRelease.QuantityToPull = 0;
                        }
                        workOrderRelease.QuantityShipped = 0;
                        int childProductDays = 0;
                        if (currentChildRouter.ProductDays != null)
                            childProductDays = (int)currentChildRouter.ProductDays;

                        if (dueDate != null)
                        {
                            workOrderRelease.DueDate = CalculateDate.GetPastDate((DateTime)dueDate, childProductDays + 1, userContext);
                        }
                    }
                    // The recursion goes on even when no release matched; the grandchildren then
                    // inherit this level's due date instead of one derived from a missing release.
                    ResetChildWorkOrderReleaseFabQuantities(newQuantityRequired, newQuantityFab, currentChildRouter.Id, workOrderRelease != null ? workOrderRelease.DueDate : dueDate, routerWorkCenterList,
                        workOrderReleaseList, workOrder, userContext);
                }
            }
        }

        /// <summary>
        /// Switches every child release that is still being fabricated over to pulling the same
        /// quantity from inventory, zeroing its fabrication quantities.
        /// </summary>
        public static void PullAllWorkOrderRelease(List<WorkOrderRelease> workOrderReleaseList)
        {
            //this is 1 because the first one is WO itself
            for (int i = 1, count = workOrderReleaseList.Count; i < count; i++)
            {
                WorkOrderRelease workOrderRelease = workOrderReleaseList[i];
                decimal quantityFab = 0;
                if (workOrderRelease.QuantityToFabricate != null)
                {
                    quantityFab = (decimal)workOrderRelease.QuantityToFabricate;
                }
                decimal quantityPull = 0;
                if (workOrderRelease.QuantityToPull != null)
                {
                    quantityPull = (decimal)workOrderRelease.QuantityToPull;
                }
                // Releases that already pull something, or fabricate nothing, are left as they
                // are. For example, fabricate 5 and pull 0 becomes fabricate 0 and pull 5, while
                // fabricate 5 and pull 2 is kept.
                if (quantityFab != 0 && quantityPull == 0)
                {
                    workOrderRelease.QuantityToFabricate = 0;
                    workOrderRelease.QuantityToPull = quantityFab;
                    workOrderRelease.QuantityHardware = 0;
                    workOrderRelease.QuantityMaterial = 0;
                    workOrderRelease.QuantityOutsideProcessing = 0;
                }
            }
        }

        /// <summary>
        /// Swaps entries of the new list for matching entries of the old list by RouterFK, keeping
        /// list positions, so releases that already exist keep their identity and saved data;
        /// either list being null makes this a no-op.
        /// </summary>
        public static void ReconcileWorkReleaseList(List<WorkOrderRelease> newWorkOrderReleaseList, List<WorkOrderRelease> oldWorkOrderReleaseList)
        {
            if (newWorkOrderReleaseList == null || oldWorkOrderReleaseList == null)
                return;

            // Count is read on each pass because the loop body removes and inserts; the removal
            // and insert at the same index leave the count unchanged.
            for (int i = 0; i < newWorkOrderReleaseList.Count; i++)
            {
                WorkOrderRelease currentWorkOrderRelease = newWorkOrderReleaseList[i];
                //find the old workOrderRelease, if it does not have one, then keep the current workOrderRelease
                //if old workOrderRelease has it, insert it to the newWorkOrderReleaseList replacing the current
                //one and then remove it from the oldWorkOrderReleaseList.
                WorkOrderRelease oldWorkOrderRelease =
                    oldWorkOrderReleaseList.Where(
                        workOrderRelease1 => workOrderRelease1.RouterFK == currentWorkOrderRelease.RouterFK
                        ).FirstOrDefault();

                // Only the first old release with a matching RouterFK is used; new entries with no
                // match stay as they are.
                if (oldWorkOrderRelease != null)
                {
                    // The current entry is removed and the old one inserted at index i, so the old
                    // release takes exactly the same slot.
                    newWorkOrderReleaseList.Remove(currentWorkOrderRelease);
                    newWorkOrderReleaseList.Insert(i, oldWorkOrderRelease);
                    // Removing the used old release keeps it from being matched again, and
                    // whatever stays in the old list afterward had no counterpart in the new one.
                    oldWorkOrderReleaseList.Remove(oldWorkOrderRelease);
                }
            }
        }

        /// <summary>
        /// Takes the auto-close setting from the current user's division, fills in the item's
        /// default inventory location when none is chosen, and passes on to the overload that does
        /// the work.
        /// </summary>
        public static WorkOrderDictionary.WorkOrderCompletionError WorkOrderCompletion(WorkOrderCompletion woCompletion)
        {
            bool autoCloseWO = false;

            // Auto close applies only when every step of the division parameter chain is present
            // and the flag is true; any null along the way means false.
            if (UIManager.UIManager.CurrentUserContext.CurrentDivision != null &&
                UIManager.UIManager.CurrentUserContext.CurrentDivision.DivisionParameter != null &&
                UIManager.UIManager.CurrentUserContext.CurrentDivision.DivisionParameter.AutoCloseWorkOrderCompletions != null &&
                (bool)UIManager.UIManager.CurrentUserContext.CurrentDivision.DivisionParameter.AutoCloseWorkOrderCompletions)
            {
                autoCloseWO = true;
            }

            // A missing item is rejected here already because the default location lookup below
            // needs the item id.
            if (woCompletion.Item == null)
            {
                return WorkOrderDictionary.WorkOrderCompletionError.InvalidItem;
            }

            // When the item has no default location, ItemInventoryLocationFK stays null and
            // validation in the overload returns LocationIsNull.
            if (woCompletion.ItemInventoryLocationFK == null)
            {
                IItemInventoryLocationManager itemInventoryLocationManager = ManagerFactory.GetInstance().GetManager<IItemInventoryLocationManager>();

                // The lookup uses ItemFK rather than Item.Id, so the foreign key must be set
                // together with Item.
                ItemInventoryLocation defaultItemInventoryLocation = itemInventoryLocationManager.FindDefaultByItemId((int)woCompletion.ItemFK);
                if (defaultItemInventoryLocation != null)
                {
                    woCompletion.ItemInventoryLocation = defaultItemInventoryLocation;
                    woCompletion.Location = defaultItemInventoryLocation.Location.Description;
                }
            }
            // The division's auto-close flag is applied only through this call; callers of the
            // two-argument overload choose it themselves.
            return WorkOrderCompletion(woCompletion, autoCloseWO);
        }

        /// <summary>
        /// Validates the completion, adds its quantity to the work order total, saves the
        /// completion and the work order, and closes the order when it is fully completed and
        /// closing is allowed; any exception during these steps becomes Error.
        /// </summary>
        public static WorkOrderDictionary.WorkOrderCompletionError WorkOrderCompletion(WorkOrderCompletion woCompletion, bool autoCloseWO)
        {
            // Validation runs first and its first failing check is returned, so nothing is loaded
            // or written for an invalid completion.
            WorkOrderDictionary.WorkOrderCompletionError validationError = WorkOrderCompletionValidation(woCompletion);
            if (validationError != WorkOrderDictionary.WorkOrderCompletionError.NoError)
                return validationError;

            // The completing user's permission for module "501", entry "501009", in the current
            // division decides whether a completion can close the order.
            SecurityGroupModulePermission closeWorkOrderPermission = Client.Security.Security.GetPermission(woCompletion.User, UIManager.UIManager.CurrentUserContext.CurrentDivision, "501", "501009");

            try
            {
                IWorkOrderManager woManager = ManagerFactory.GetInstance().GetManager<IWorkOrderManager>();
                // The work order is reloaded by WorkOrderFK, so the totals are added to the stored
                // values and not to the copy held by the completion.
                WorkOrder workorder = woManager.FindByWorkOrderId((int)woCompletion.WorkOrderFK);
                workorder.IsChanged = true;
                bool closeWO = false;

                workorder.WorkOrderTotal.LastWorkedDate = DateTime.Now;
                // QuantityCompleted is a running sum of completions, and negative quantities lower
                // it. For example, 3 completed plus a completion of 5 gives 8, and a null total
                // becomes 5.
                workorder.WorkOrderTotal.QuantityCompleted = (workorder.WorkOrderTotal.QuantityCompleted == null ? woCompletion.Quantity : (workorder.WorkOrderTotal.QuantityCompleted + woCompletion.Quantity));

                // Closing needs three things: the completed quantity reaches QuantityFab, the user
                // has the permission, and auto close is on; a null QuantityFab makes the
                // comparison false, so the order never closes here.
                if (workorder.WorkOrderTotal.QuantityCompleted >= workorder.QuantityFab)
                {
                    if (closeWorkOrderPermission.AccessPrivilege != null && (bool)closeWorkOrderPermission.AccessPrivilege)
                    {
                        if (autoCloseWO)
                        {
                            closeWO = true;
                        }
                    }
                }
                // The completion and its inventory transaction are saved before the work order
                // total, and CloseWorkOrder comes last because it reloads the work order and
                // expects the updated total to be saved.
                SaveWorkOrderCompletion(woCompletion, workorder.Id);
                woManager.Save(workorder);
                if (closeWO)
                    CloseWorkOrder((int)woCompletion.UserFK, workorder);
            }
            catch
            {
                // The exception itself is dropped; callers only learn that a step failed, not
                // which one.
                return WorkOrderDictionary.WorkOrderCompletionError.Error;
            }
            return WorkOrderDictionary.WorkOrderCompletionError.NoError;
        }

        /// <summary>
        /// Returns the first rule the completion breaks, in a fixed order, or NoError when it
        /// passes every check.
        /// </summary>
        private static WorkOrderDictionary.WorkOrderCompletionError WorkOrderCompletionValidation(WorkOrderCompletion woCompletion)
        {
            if (woCompletion.WorkOrder == null)
            {
                return WorkOrderDictionary.WorkOrderCompletionError.WorkOrderIsNull;
            }

            // The work order must belong to the division the current user is working in; reading
            // CurrentDivision.Id assumes a division is set.
            if( woCompletion.WorkOrder.DivisionFK != UIManager.UIManager.CurrentUserContext.CurrentDivision.Id )
            {
                return WorkOrderDictionary.WorkOrderCompletionError.DifferentDivisionWorkOrderID;
            }

            // Only a work order whose status code is "002" accepts completions; any other status
            // returns WOClosedOrOnHold.
            if (woCompletion.WorkOrder.WorkOrderStatus.Code != "002")
            {
                return WorkOrderDictionary.WorkOrderCompletionError.WOClosedOrOnHold;
            }

            // A zero or missing quantity is rejected, but a negative one is allowed for reversing
            // an earlier completion.
            if (woCompletion.Quantity == null || woCompletion.Quantity == 0)
            {
                return WorkOrderDictionary.WorkOrderCompletionError.InvalidQuantity;
            }

            // This is the case for when returning from a completion, you 
            // want the quantity to be negative
            if (woCompletion.Quantity < 0)
            {
                // A reversal may not push the completed total below zero. For example, 5 completed
                // and a completion of -7 gives -2 and is rejected; a null total makes the sum
                // null, and the check passes.
                if ((woCompletion.WorkOrder.WorkOrderTotal.QuantityCompleted + woCompletion.Quantity) < 0)
                {
                    return WorkOrderDictionary.WorkOrderCompletionError.QuantityCompletedLessThanZero;
                }
            }

            // The location check comes after the quantity checks, so a completion with both a bad
            // quantity and no location reports the quantity first.
            if (woCompletion.ItemInventoryLocationFK == null)
            {
                return WorkOrderDictionary.WorkOrderCompletionError.LocationIsNull;
            }

            if (woCompletion.Item == null)
            {
                return WorkOrderDictionary.WorkOrderCompletionError.InvalidItem;
            }

            if (woCompletion.User == null)
            {
                return WorkOrderDictionary.WorkOrderCompletionError.ItemCompleterIsNull;
            }
            return WorkOrderDictionary.WorkOrderCompletionError.NoError;
        }

        /// <summary>
        /// Moves the work order to status code "004", stamps the closed date, logs the change and
        /// saves; trying to close an order that already has this status throws.
        /// </summary>
        public static void CloseWorkOrder(int currentUserID, WorkOrder workOrder)
        {
            IWorkOrderManager manager = ManagerFactory.GetInstance().GetManager<IWorkOrderManager>();
            if (manager == null)
                return;

            // The stored work order is reloaded by id, and the status check and every change apply
            // to that copy, not to the instance passed in.
            WorkOrder workorder = manager.FindByWorkOrderId(workOrder.Id);
            if (workorder.WorkOrderStatus.Code == "004")
            {
                throw new InvalidOperationException("W.O. already closed");
            }

            // A released order is unreleased first, which writes its own activity entry before the
            // close entry.
            if (workorder.ReleasedDate != null)
            {
                UnreleaseWorkOrder(currentUserID, workorder);
            }

            WorkOrderStatus oldStatus = workorder.WorkOrderStatus;

            // The target status comes from the cache; if the cache lacks code "004" the status
            // becomes null and reading its Description for the log throws before the save.
            WorkOrderStatus workOrderStatus = CachedData.WorkOrderStatusList.Where(
                workOrderStatus1 => workOrderStatus1.Code == "004"
              ).FirstOrDefault();

            workorder.WorkOrderStatus = workOrderStatus;
            workorder.ClosedDate = DateTime.Now;
            workorder.IsChanged = true;
            // The activity entry uses code "029" with the new and old status descriptions, and it
            // is saved before the work order itself.
            ActivityLog activityLog = Client.Log.LogActivity.CreatedBasicLog(currentUserID,
                "029",
                workOrderStatus.Description, 
                oldStatus.Description, 
                String.Empty);
            activityLog.WorkOrderFK = workorder.Id;
            Client.Log.LogActivity.SaveActivityLog(activityLog);
            manager.Save(workorder);
        }

        /// <summary>
        /// Works like CloseWorkOrder but with status code "005", and it does not set a closed date;
        /// cancelling an already cancelled order throws.
        /// </summary>
        public static void CancelWorkOrder(int currentUserID, WorkOrder workOrder)
        {
            IWorkOrderManager manager = ManagerFactory.GetInstance().GetManager<IWorkOrderManager>();
            if (manager == null)
                return;

            WorkOrder workorder = manager.FindByWorkOrderId(workOrder.Id);
            if (workorder.WorkOrderStatus.Code == "005")
            {
                throw new InvalidOperationException("W.O. already cancelled");
            }
            // As with closing, a released order is unreleased before its status changes.
            if (workorder.ReleasedDate != null)
            {
                UnreleaseWorkOrder(currentUserID, workorder);
            }
            WorkOrderStatus oldStatus = workorder.WorkOrderStatus;
            WorkOrderStatus workOrderStatus = CachedData.WorkOrderStatusList.Where(
                workOrderStatus1 => workOrderStatus1.Code == "005"
              ).FirstOrDefault();

            workorder.WorkOrderStatus = workOrderStatus;
            workorder.IsChanged = true;

            ActivityLog activityLog = Client.Log.LogActivity.CreatedBasicLog(currentUserID,
                "029",
                workOrderStatus.Description,
                oldStatus.Description,
                String.Empty);
            activityLog.WorkOrderFK = workorder.Id;
            Client.Log.LogActivity.SaveActivityLog(activityLog);

            manager.Save(workorder);
        }

        /// <summary>
        /// Puts the work order on the status with code "003" and logs the change; unlike close and
        /// cancel it does not unrelease, so ReleasedDate is kept.
        /// </summary>
        public static void ProductionHoldWorkOrder(int currentUserID, WorkOrder workOrder)
        {
            IWorkOrderManager manager = ManagerFactory.GetInstance().GetManager<IWorkOrderManager>();
            if (manager == null)
                return;

            WorkOrder workorder = manager.FindByWorkOrderId(workOrder.Id);

            if (workorder.WorkOrderStatus.Code == "003")
            {
                throw new InvalidOperationException("W.O. already on production hold");
            }

            WorkOrderStatus oldStatus = workorder.WorkOrderStatus;
            WorkOrderStatus workOrderStatus = CachedData.WorkOrderStatusList.Where(
                workOrderStatus1 => workOrderStatus1.Code == "003"
              ).FirstOrDefault();

            workorder.WorkOrderStatus = workOrderStatus;
            workorder.IsChanged = true;

            ActivityLog activityLog = Client.Log.LogActivity.CreatedBasicLog(currentUserID,
                "029",
                workOrderStatus.Description,
                oldStatus.Description,
                String.Empty);
            // The log is keyed on the passed work order's id, which is the same id used to reload
            // it above.
            activityLog.WorkOrderFK = workOrder.Id;
            Client.Log.LogActivity.SaveActivityLog(activityLog);

            manager.Save(workorder);
        }

        /// <summary>
        /// Asks the work order manager to unrelease the order by id and logs this with activity
        /// code "042"; the work order object itself is not changed or saved here.
        /// </summary>
        public static void UnreleaseWorkOrder(int currentUserID, WorkOrder workorder)
        {
            IWorkOrderManager manager = ManagerFactory.GetInstance().GetManager<IWorkOrderManager>();
            if (manager == null)
                return;

            manager.UnreleaseWorkOrder(workorder.Id);
            ActivityLog activityLog = Client.Log.LogActivity.CreatedBasicLog(currentUserID,
                "042",
                String.Empty,
                String.Empty,
                String.Empty);
            activityLog.WorkOrderFK = workorder.Id;
            Client.Log.LogActivity.SaveActivityLog(activityLog);
        }

        /// <summary>
        /// Builds a new, unsaved labor collection record for the given user, with zero hours and
        /// quantities, marked active and not overtime, and filled from the assembly when one is
        /// given.
        /// </summary>
        public static WorkOrderCollection CreateWorkOrderCollection(WorkOrderAssembly workOrderAssembly, User user)
        {
            WorkOrderCollection workOrderCollection = new WorkOrderCollection();
            workOrderCollection.Quantity = 0;
            workOrderCollection.Rework = false;
            workOrderCollection.Completed = false;
            workOrderCollection.DateStamp = DateTime.Now;
            workOrderCollection.Unattended = false;
            workOrderCollection.Helper = false;
            workOrderCollection.IsOvertime = false;
            workOrderCollection.IsActive = true;
            workOrderCollection.Hours = 0;
            workOrderCollection.Scrapped = 0;
            // The hour type is looked up in its own cached list by code "004"; this code belongs
            // to the hour type list, not to the work order statuses used above.
            workOrderCollection.WorkOrderTypeOfHour = CachedData.WorkOrderTypeOfHourList.Where(
                workOrderTypeOfHour1 => workOrderTypeOfHour1.Code == "004"
                ).FirstOrDefault();
            workOrderCollection.User = user;
            // Rates are copied from the user before the assembly values, so anything
            // CopyFromWorkOrderAssembly sets is applied later and takes precedence.
            workOrderCollection.CopyRateFromUser(user);

            if (workOrderAssembly != null)
            {
                workOrderCollection.CopyFromWorkOrderAssembly(workOrderAssembly);
                // Router, estimated run and setup times and the work order number are assigned
                // after CopyFromWorkOrderAssembly, so these values always come from the assembly's
                // own properties.
                workOrderCollection.Router = workOrderAssembly.CurrentRouter;
                workOrderCollection.EstimatedRunTime = workOrderAssembly.MinutesPerPart;
                workOrderCollection.EstimatedSetupTime = workOrderAssembly.SetupTime;
                workOrderCollection.WorkOrderNumber = workOrderAssembly.WorkOrderFK;
            }

            return workOrderCollection;
        }
    }
}
