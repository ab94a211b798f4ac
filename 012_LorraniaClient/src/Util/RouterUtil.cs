/*
 * Builds and saves routers and their router work centers from quotes and quote assemblies. It also
 * checks whether nesting one router inside another would form a cycle, and deletes a router's
 * child work centers while optionally keeping their operation comments.
 * CreateRouterFromQuoteMethod drives the build: it saves a header router through CreateNewRouter
 * and SaveNewRouter, reloads it, turns top-level assemblies into work centers with
 * CreateNewRouterWorkCenter, and hands nested assemblies to SetChildrenAssemblies, which recurses
 * and saves each sub-router. CreateRouter makes and saves a router for an item quote when the item
 * has no default router. CheckForLoops and CheckChildLoops walk a flat list of work-center links
 * by master and item router ids.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Controls;


using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Client.UIManager;
using Lorrania.Persistence;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Services.WorkOrders.Service;

namespace Lorrania.Client.Util
{
    /// <summary>
    /// Helper with only static members; each call fetches its managers from ManagerFactory, so
    /// calls share no state apart from the CachedData lookups.
    /// </summary>
    public class RouterUtil
    {
        /// <summary>
        /// Returns an empty string when selectRouter may be placed under currentRouter, and a
        /// localized error message otherwise. Adding a router to itself or to the top-level router
        /// is rejected at once. Otherwise the links are searched for a path from selectRouter down
        /// to currentRouter, because such a path would make the new link close a cycle. workCenters
        /// may be passed in to reuse a loaded list; when it is null, the list is loaded for
        /// topLevelId.
        /// </summary>
        public static string CheckForLoops(Router selectRouter, Router currentRouter, int topLevelId, LorraniaUserContext UserContext, List<RouterWorkCenter> workCenters)
        {
            string returnMessage = string.Empty;

            // Either identity is a trivial loop: for example, topLevelId 10 and selectRouter.Id 10
            // means the top router would contain itself.
            if (selectRouter.Id == topLevelId || currentRouter.Id == selectRouter.Id)
            {
                returnMessage = LorraniaGUILanguage.GetGUIText("RouterBillOfMaterialDetail", "CannotAddRouterToSelfErrorDialogMessage", new string[] { selectRouter.Id.ToString() });
            }
            else
            {


                // Loading every work center under the top-level router gives the whole tree in one
                // list, so the later Where filters and the recursion run in memory on that same
                // list.
                if (workCenters == null)
                {
                    IRouterWorkCenterManager routerWorkCenterManager = ManagerFactory.GetInstance().GetManager<IRouterWorkCenterManager>();
                    workCenters = routerWorkCenterManager.FindByRouterId(topLevelId, FindByRouterTypeId.AllRouterWorkCenters);
                }

                // First level: links whose RouterFK equals selectRouter, meaning the work centers
                // owned by the selected router. Every link needs RouterFK set, because .Value on
                // an empty nullable throws.
                List<RouterWorkCenter> results1 = workCenters.Where<RouterWorkCenter>(delegate(RouterWorkCenter wc)
                {
                    return wc.RouterFK.Value == selectRouter.Id;
                }).ToList<RouterWorkCenter>();

                // Set to true as soon as currentRouter turns up anywhere beneath selectRouter;
                // each enclosing loop then breaks.
                bool addNow = false;
                for (int i = 0; i < results1.Count; i++)
                {
                    // Direct child: selectRouter already uses currentRouter as a sub-router.
                    if (results1[i].ItemRouter.Id == currentRouter.Id)
                    {
                        addNow = true;
                        break;
                    }
                    else
                    {
                        RouterWorkCenter rwc = results1[i];
                        // Second level: links whose master is this child's item router, which are
                        // the grandchildren of selectRouter.
                        List<RouterWorkCenter> results2 = workCenters.Where<RouterWorkCenter>(delegate(RouterWorkCenter wc)
                        {
                            return wc.MasterRouter.Id == rwc.ItemRouter.Id;
                        }).ToList<RouterWorkCenter>();

                        for (int j = 0; j < results2.Count; j++)
                        {
                            if (results2[j].ItemRouter.Id == currentRouter.Id)
                            {
                                addNow = true;
                                break;
                            }
                            else
                            {
                                // Deeper levels go to CheckChildLoops, which continues the search
                                // from the grandchild's item router.
                                addNow = CheckChildLoops(results2[j], selectRouter, currentRouter, workCenters);
                                if (addNow)
                                {
                                    break;
                                }
                            }
                        }
                    }
                    // Needed because the inner break only leaves the grandchild loop.
                    if (addNow)
                    {
                        break;
                    }
                }
                if (addNow)
                {
                    // Example: with links A->B and B->C, selectRouter A and currentRouter C, B is
                    // not C but B's children include C, so this message is returned and placing A
                    // under C is refused.
                    returnMessage = LorraniaGUILanguage.GetGUIText("RouterBillOfMaterialDetail", "RouterDependencyFoundErrorDialogMessage", new string[] { selectRouter.Id.ToString() });
                }
            }
            return returnMessage;
        }

        /// <summary>
        /// Returns true when currentRouter appears as an item router anywhere below
        /// routerWorkCenter's item router. Each call inspects two levels, children and
        /// grandchildren, and recurses from each grandchild, so depth is unbounded. The search ends
        /// only if the link data itself holds no cycle. selectedRouter is passed along unchanged.
        /// </summary>
        public static bool CheckChildLoops(RouterWorkCenter routerWorkCenter, Router selectedRouter, Router currentRouter, List<RouterWorkCenter> workCenters)
        {

            List<RouterWorkCenter> results1 = workCenters.Where<RouterWorkCenter>(delegate(RouterWorkCenter wc)
            {
                return wc.MasterRouter.Id == routerWorkCenter.ItemRouter.Id;
            }).ToList<RouterWorkCenter>();

            for (int i = 0; i < results1.Count; i++)
            {
                if (results1[i].ItemRouter.Id == currentRouter.Id)
                {
                    return true;
                }

                // The lambda reads results1[i] when it runs; ToList runs it immediately, so i
                // still holds the current index.
                List<RouterWorkCenter> results2 = workCenters.Where<RouterWorkCenter>(delegate(RouterWorkCenter wc)
                {
                    return wc.MasterRouter.Id == results1[i].ItemRouter.Id;
                }).ToList<RouterWorkCenter>();

                for (int j = 0; j < results2.Count; j++)
                {
                    // Short-circuit: the recursive call runs only when this grandchild is not
                    // already currentRouter.
                    bool found = results2[j].ItemRouter.Id == currentRouter.Id || CheckChildLoops(results2[j], selectedRouter, currentRouter, workCenters);
                    if (found)
                    {
                        return true;
                    }
                }
            }

            // Reached when every branch below routerWorkCenter was searched without meeting
            // currentRouter, including when it has no children at all.
            return false;
        }

        /// <summary>
        /// Builds an unsaved Router header from the quote, the chosen customer and an optional
        /// item. Nothing is persisted here; callers pass the result to SaveNewRouter.
        /// </summary>
        public static Router CreateNewRouter(RouterUtilClass routerUtilClass, Quote qoute, Item item)
        {
            IItemManager Itemmanager = ManagerFactory.GetInstance().GetManager<IItemManager>();
            IRouterManager routerManager = ManagerFactory.GetInstance().GetManager<IRouterManager>();

            Router newRouter = new Router();

            if (routerUtilClass.CopyHeaderComments)
            {
                newRouter.Comment = qoute.Comment;
            }

            // The customer comes from cached parties matching routerUtilClass.Party.Id and stays
            // null when the cache holds no match.
            newRouter.Customer = CachedData.PartyList.Where<Party>(delegate(Party p)
            {
                return p.Id == routerUtilClass.Party.Id;
            }).FirstOrDefault<Party>();

            newRouter.DateStamp = DateTime.Now;
            // Division and user come from the context carried in routerUtilClass, not from the
            // quote.
            newRouter.Division = routerUtilClass.UserContext.CurrentDivision;
            newRouter.EngineeringChange = false;

            // With no item, Item and the item fields stay unset and DefaultRouter is not assigned.
            if (item != null)
            {
                // The item is reloaded by id through the manager instead of using the passed
                // instance.
                newRouter.Item = Itemmanager.FindById(item.Id);
                newRouter.ItemDescription = item.Description;
                newRouter.PartNumber = item.PartNumber;
                newRouter.Revision = item.Revision;

                Router rou = routerManager.FindDefaultByItemId(item.Id);
                // The new router becomes the item's default only when the item has no default
                // router yet, for example the first router created for a part.
                newRouter.DefaultRouter = rou == null ? true : false;
            }
            // Each scheduling field copies the reloaded item's value when it is present and
            // otherwise falls back to 0, so these fields are never null, even without an item.
            if (newRouter.Item != null && newRouter.Item.ExpectReleaseDays.HasValue)
            {
                newRouter.ExpectReleaseDays = newRouter.Item.ExpectReleaseDays;
            }
            else
            {
                newRouter.ExpectReleaseDays = 0;
            }
            if (newRouter.Item != null && newRouter.Item.LeadTime.HasValue)
            {
                newRouter.LeadTime = newRouter.Item.LeadTime;
            }
            else
            {
                newRouter.LeadTime = 0;
            }
            if (newRouter.Item != null && newRouter.Item.ProductDays.HasValue)
            {
                newRouter.ProductDays = newRouter.Item.ProductDays;
            }
            else
            {
                newRouter.ProductDays = 0;
            }
            if (newRouter.Item != null && newRouter.Item.ProjectedDays.HasValue)
            {
                newRouter.ProjectedDays = newRouter.Item.ProjectedDays;
            }
            else
            {
                newRouter.ProjectedDays = 0;
            }
            newRouter.QuoteNumber = qoute.QuoteNumber;
            // The status is picked from the cached status list by code and is null when the cache
            // has no such entry.
            newRouter.RouterStatus = CachedData.RouterStatusList.Where<RouterStatus>(delegate(RouterStatus rs)
            {
                return rs.Code == "002";
            }).FirstOrDefault<RouterStatus>();

            newRouter.RouterType = 0;
            newRouter.User1 = routerUtilClass.UserContext.CurrentUser;

            return newRouter;
        }

        /// <summary>
        /// Saves inside a LorraniaTransaction. On any exception the user sees an error dialog
        /// containing the exception text and null is returned, so callers treat null as failure. On
        /// success the same instance is returned.
        /// </summary>
        public static Router SaveNewRouter(Router newRouter, LorraniaUserContext userContext)
        {
            IRouterManager routerManager = ManagerFactory.GetInstance().GetManager<IRouterManager>();

            try
            {
                using (LorraniaTransaction tx = new LorraniaTransaction())
                {
                    routerManager.Save(newRouter);
                    // An exception from Save skips Complete and goes straight to the catch.
                    tx.Complete();
                }
            }
            catch (Exception ex)
            {
                UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", new string[] { ex.ToString() }));
                return null;
            }

            return newRouter;
        }

        /// <summary>
        /// Maps one quote assembly onto a new, unsaved RouterWorkCenter. Nullable flags default to
        /// false, and run and setup times default to 0. Item, operation and work center are
        /// reloaded through managers, while supplier and unit set come from the cache. The comment
        /// and price rules depend on whether the assembly's operation has a work center.
        /// </summary>
        public static RouterWorkCenter CreateNewRouterWorkCenter(QuoteAssembly quoteAssembly, RouterUtilClass routerUtilClass, List<RouterSaveComments> comments)
        {
            IItemManager itemManager = ManagerFactory.GetInstance().GetManager<IItemManager>();
            IOperationManager operationManager = ManagerFactory.GetInstance().GetManager<IOperationManager>();
            IWorkCenterManager workCenterManager = ManagerFactory.GetInstance().GetManager<IWorkCenterManager>();

            RouterWorkCenter newRouterWorkCenter = new RouterWorkCenter();

            // A nullable assembly flag becomes false when unset; for example, AgainstGrain null
            // gives false.
            newRouterWorkCenter.AgainstGrain = quoteAssembly.AgainstGrain.HasValue ? quoteAssembly.AgainstGrain.Value : false;
            newRouterWorkCenter.BlankLength = quoteAssembly.BlankLength;
            newRouterWorkCenter.BlankWidth = quoteAssembly.BlankWidth;
            newRouterWorkCenter.CertificationsRequired = quoteAssembly.CertificationsRequired.HasValue ? quoteAssembly.CertificationsRequired.Value : false;
            newRouterWorkCenter.DaysOut = quoteAssembly.DaysOut;
            newRouterWorkCenter.DrawingNumber = quoteAssembly.DrawingNumber;
            newRouterWorkCenter.DoubleSided = quoteAssembly.DoubleSided.HasValue ? quoteAssembly.DoubleSided.Value : false;
            newRouterWorkCenter.GoodUntil = quoteAssembly.GoodUntil;
            newRouterWorkCenter.GrainDirection = quoteAssembly.GrainDirection;

            if (quoteAssembly.Item != null)
            {
                newRouterWorkCenter.Item = itemManager.FindById(quoteAssembly.Item.Id);
                newRouterWorkCenter.SequenceNumber = quoteAssembly.SequenceNumber;

            }

            newRouterWorkCenter.LeadTime = quoteAssembly.LeadTime;
            newRouterWorkCenter.MarkNumber = quoteAssembly.MarkNumber;
            newRouterWorkCenter.MinimumPiecePrice = quoteAssembly.MinimumPiecePrice;
            newRouterWorkCenter.Nestable = false;
            newRouterWorkCenter.NonAmortizedItem = quoteAssembly.NonAmortizedItem.HasValue ? quoteAssembly.NonAmortizedItem.Value : false;
            newRouterWorkCenter.BatchSize = quoteAssembly.BatchSize;
            newRouterWorkCenter.UnattendedOperation = quoteAssembly.UnattendedOperation;
            newRouterWorkCenter.UnattendedPercentage = quoteAssembly.UnattendedPercentage;
            newRouterWorkCenter.FabricationQuantity1 = quoteAssembly.FabricationQuantity1;
            newRouterWorkCenter.FabricationQuantity2 = quoteAssembly.FabricationQuantity2;
            newRouterWorkCenter.FabricationQuantity3 = quoteAssembly.FabricationQuantity3;
            newRouterWorkCenter.FabricationQuantity4 = quoteAssembly.FabricationQuantity4;
            newRouterWorkCenter.FabricationQuantity5 = quoteAssembly.FabricationQuantity5;
            newRouterWorkCenter.ConcurrentSetups1 = quoteAssembly.ConcurrentSetups1;
            newRouterWorkCenter.ConcurrentSetups2 = quoteAssembly.ConcurrentSetups2;
            newRouterWorkCenter.ConcurrentSetups3 = quoteAssembly.ConcurrentSetups3;
            newRouterWorkCenter.ConcurrentSetups4 = quoteAssembly.ConcurrentSetups4;
            newRouterWorkCenter.ConcurrentSetups5 = quoteAssembly.ConcurrentSetups5;
            if (quoteAssembly.Operation != null)
            {
                newRouterWorkCenter.Operation = operationManager.FindById(quoteAssembly.Operation.Id);
            }
            newRouterWorkCenter.OveragePercentage = quoteAssembly.OveragePercentage;
            newRouterWorkCenter.PartLength = quoteAssembly.PartLength;
            newRouterWorkCenter.PartsPerBlank = quoteAssembly.PartsPerBlank;
            newRouterWorkCenter.PartsPerBlankScrapPercentage = quoteAssembly.PartsPerBlankScrapPercentage;
            newRouterWorkCenter.PartsRequired = quoteAssembly.PartsRequired;
            newRouterWorkCenter.PartWidth = quoteAssembly.PartWidth;
            newRouterWorkCenter.PieceWeight = quoteAssembly.PieceWeight;
            newRouterWorkCenter.ProductOrder = quoteAssembly.ProductOrder;
            newRouterWorkCenter.SetStatusToPullFromInventory = quoteAssembly.Pull.HasValue ? quoteAssembly.Pull.Value : false;
            newRouterWorkCenter.QuantityPerInverse = quoteAssembly.QuantityPerInverse;
            newRouterWorkCenter.QuantityRequired = quoteAssembly.QuantityRequired;
            newRouterWorkCenter.RunEmployees = quoteAssembly.RunEmployees;
            // RunTime maps to MinutesPerPart; a missing run or setup time is stored as 0 rather
            // than null.
            newRouterWorkCenter.MinutesPerPart = quoteAssembly.RunTime.HasValue ? quoteAssembly.RunTime : new decimal(0);
            newRouterWorkCenter.SafetyStockLength = quoteAssembly.SafetyStockLength;
            newRouterWorkCenter.SafetyStockWidth = quoteAssembly.SafetyStockWidth;
            newRouterWorkCenter.SequenceNumber = quoteAssembly.SequenceNumber;
            newRouterWorkCenter.SetupEmployees = quoteAssembly.SetupEmployees;
            newRouterWorkCenter.SetupTime = quoteAssembly.SetupTime.HasValue ? quoteAssembly.SetupTime : new decimal(0);
            newRouterWorkCenter.SquareInchesOrLbsEstimate = quoteAssembly.SquareInchesOrLbsEstimate;
            newRouterWorkCenter.StockLength = quoteAssembly.StockLength;
            newRouterWorkCenter.StockPieces = quoteAssembly.StockPieces;
            newRouterWorkCenter.StockPiecesScrapPercentage = quoteAssembly.StockPiecesScrapPercentage;
            newRouterWorkCenter.StockWidth = quoteAssembly.StockWidth;
            newRouterWorkCenter.StopSequence = false;

            if (quoteAssembly.Party != null)
            {
                newRouterWorkCenter.Supplier = CachedData.PartyList.Where<Party>(delegate(Party p)
                {
                    return p.Id == quoteAssembly.Party.Id;
                }).FirstOrDefault<Party>();
            }
            newRouterWorkCenter.Thickness = quoteAssembly.Thickness;
            newRouterWorkCenter.Tolerance = quoteAssembly.Tolerance;
            // Overwrites the UnattendedOperation copied above, turning a null into false.
            newRouterWorkCenter.UnattendedOperation = quoteAssembly.UnattendedOperation.HasValue ? quoteAssembly.UnattendedOperation.Value : false;
            if (quoteAssembly.UnitOfMeasureSet != null)
            {
                // Matched by Code, not Id, against the cached unit-of-measure sets.
                newRouterWorkCenter.UnitOfMeasureSet = CachedData.UnitOfMeasureSetList.Where<UnitOfMeasureSet>(delegate(UnitOfMeasureSet UOMS)
                {
                    return UOMS.Code == quoteAssembly.UnitOfMeasureSet.Code;
                }).FirstOrDefault<UnitOfMeasureSet>();
            }
            newRouterWorkCenter.UseExactMaterialCalculation = false;
            newRouterWorkCenter.VendorUnit = quoteAssembly.VendorUnit;
            newRouterWorkCenter.WeightFactor = quoteAssembly.WeightFactor;
            // Operation path: the comment comes from the saved comments first, and otherwise from
            // the work center and assembly comments.
            if (quoteAssembly.Operation != null && quoteAssembly.Operation.WorkCenter != null)
            {
                newRouterWorkCenter.WorkCenter = workCenterManager.FindById(quoteAssembly.Operation.WorkCenter.Id);

                // Starts empty so the empty-string test below can tell whether a saved comment was
                // found.
                newRouterWorkCenter.Comment = string.Empty;
                if (comments != null)
                {
                    // The loop does not stop at a match, so when OperationIDs repeat, the last
                    // matching saved comment wins.
                    for (int i = 0; i < comments.Count; i++)
                    {
                        if (newRouterWorkCenter.Operation.Id == comments[i].OperationID)
                        {
                            newRouterWorkCenter.Comment = comments[i].Comment;
                        }
                    }
                }
                // Fallback when no saved comment applied, or when the saved one was itself empty.
                if (newRouterWorkCenter.Comment == string.Empty)
                {
                    if (routerUtilClass.CopyWorkComments && newRouterWorkCenter.WorkCenter != null && newRouterWorkCenter.WorkCenter.Comment != null && newRouterWorkCenter.WorkCenter.Comment != String.Empty)
                    {
                        newRouterWorkCenter.Comment = "WorkCenter comment: " + newRouterWorkCenter.WorkCenter.Comment;
                    }
                    if (routerUtilClass.CopyOperationComments && quoteAssembly.Comment != null && quoteAssembly.Comment != String.Empty)
                    {
                        if (newRouterWorkCenter.Comment != String.Empty)
                        {
                            // With both copy flags on, the result is the work center text and the
                            // assembly text joined by a newline, each with its own label.
                            newRouterWorkCenter.Comment = newRouterWorkCenter.Comment + " \nOperation comment: " + quoteAssembly.Comment;
                        }
                        else
                        {
                            newRouterWorkCenter.Comment = "Operation comment: " + quoteAssembly.Comment;
                        }
                    }
                }
            }
            else
            {
                // Non-operation path, reached when there is no operation or the operation has no
                // work center: the assembly comment and, depending on flags and item type, Price1
                // are copied.
                if (routerUtilClass.CopyBOMComments)
                {
                    newRouterWorkCenter.Comment = quoteAssembly.Comment;
                }
                if (quoteAssembly.Item != null)
                {
                    if (routerUtilClass.CopyBOMPrices)
                    {
                        // Only the listed item type codes take Price1; any other code leaves Price
                        // unset.
                        switch (quoteAssembly.Item.ItemType.Code)
                        {
                            case "003":
                                newRouterWorkCenter.Price = quoteAssembly.Price1;
                                break;
                            case "002":
                                newRouterWorkCenter.Price = quoteAssembly.Price1;
                                break;
                        }
                    }
                    // Checked after the BOM price switch; the two switches share no code, so each
                    // code is priced by exactly one flag.
                    if (routerUtilClass.CopyOutsideProcessingPrices)
                    {
                        switch (quoteAssembly.Item.ItemType.Code)
                        {
                            case "005":
                                newRouterWorkCenter.Price = quoteAssembly.Price1;
                                break;
                        }
                    }
                }
            }

            return newRouterWorkCenter;
        }

        /// <summary>
        /// Does the same transactional save as SaveNewRouter, but reports the outcome by returning
        /// the caught exception (after showing the error dialog), or null on success.
        /// </summary>
        public static Exception SaveNewRouterWorkCenter(RouterWorkCenter newRouterWorkCenter, LorraniaUserContext userContext)
        {
            IRouterWorkCenterManager routerManager = ManagerFactory.GetInstance().GetManager<IRouterWorkCenterManager>();

            try
            {
                using (LorraniaTransaction tx = new LorraniaTransaction())
                {
                    routerManager.Save(newRouterWorkCenter);
                    tx.Complete();
                }
            }
            catch (Exception ex)
            {
                UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", new string[] { ex.ToString() }));
                return ex;
            }

            return null;
        }

        /// <summary>
        /// Produces a saved master router with work centers built from the quote's assemblies, or
        /// returns null if any save or sub-router creation fails. With updateRouter null, a new
        /// header is built from the quote; otherwise the header, children included, is copied from
        /// updateRouter. comments, such as the list DeleteRouter returns, restore operation
        /// comments on matching work centers.
        /// </summary>
        public static Router CreateRouterFromQuoteMethod(RouterUtilClass routerUtilClass, Quote quote, Item item, Router updateRouter, List<RouterSaveComments> comments)
        {

            IRouterManager routerManager = ManagerFactory.GetInstance().GetManager<IRouterManager>();
            IRouterWorkCenterManager routerWorkCenterManager = ManagerFactory.GetInstance().GetManager<IRouterWorkCenterManager>();
            IQuoteAssemblyManager quoteAssemblyManager = ManagerFactory.GetInstance().GetManager<IQuoteAssemblyManager>();

            Router itemRouter;
            RouterWorkCenter routerWorkCenter;

            // This header is only kept when updateRouter is given; otherwise CreateNewRouter
            // replaces it, which is why EngineeringChange is set again after that call.
            Router masterRouter = new Router();
            masterRouter.EngineeringChange = routerUtilClass.EngineeringChanage;

            if (routerUtilClass.CopyHeaderComments)
            {
                masterRouter.Comment = quote.Comment;
            }

            if (updateRouter == null)
            {
                masterRouter = CreateNewRouter(routerUtilClass, quote, item);
                masterRouter.EngineeringChange = routerUtilClass.EngineeringChanage;
            }
            else
            {
                masterRouter.CopyIncludeChildrenFrom(updateRouter);
            }

            // The header is saved before its work centers so it has an Id for them to reference; a
            // failed save ends the method with null.
            masterRouter = SaveNewRouter(masterRouter, routerUtilClass.UserContext);

            if (masterRouter == null)
            {
                return null;
            }

            // Reloaded from the manager and then given an empty work-center list, so only the work
            // centers added below reach the final save.
            masterRouter = routerManager.FindById(masterRouter.Id);

            masterRouter.RouterWorkCenterList = new ObservableCollection<RouterWorkCenter>();
            List<QuoteAssembly> quoteAssemblies = quoteAssemblyManager.FindByQuoteId(quote.Id);

            // Top-level assemblies are those with no parent; children are looked up later from the
            // full list.
            List<QuoteAssembly> quoteAssemblies1 = quoteAssemblies.Where<QuoteAssembly>(delegate(QuoteAssembly qa)
            {
                return !qa.ParentQuoteAssemblyFK.HasValue;
            }).ToList<QuoteAssembly>();

            for (int i = 0; i < quoteAssemblies1.Count; i++)
            {
                // An assembly with ItemQuoteFK stands for a sub-assembly that needs its own
                // router, linked here as the item router of a work center.
                if (quoteAssemblies1[i].ItemQuoteFK.HasValue)
                {
                    itemRouter = null;
                    if (quoteAssemblies1[i].Quote != null && quoteAssemblies1[i].Quote.Item != null)
                    {
                        // The default router is looked up for the item of the assembly's own
                        // Quote. When there is none, CreateRouter builds one from the item quote
                        // and it is reloaded.
                        itemRouter = routerManager.FindDefaultByItemId(quoteAssemblies1[i].Quote.Item.Id);
                    }

                    if (itemRouter == null)
                    {
                        itemRouter = CreateRouter(quoteAssemblies1[i].ItemQuoteFK.Value, routerUtilClass);
                        if (itemRouter == null)
                        {
                            // A failure to create any sub-router abandons the whole build; the
                            // header saved above stays saved.
                            return null;
                        }
                        itemRouter = routerManager.FindById(itemRouter.Id);
                    }
                    routerWorkCenter = CreateNewRouterWorkCenter(quoteAssemblies1[i], routerUtilClass, comments);

                    // Master and item routers are attached as copies made with CopyFrom, not as
                    // the live instances.
                    Router master1 = new Router();
                    master1.CopyFrom(masterRouter);
                    routerWorkCenter.MasterRouter = master1;

                    Router item2 = new Router();
                    item2.CopyFrom(itemRouter);
                    routerWorkCenter.ItemRouter = item2;
                    routerWorkCenter.SequenceNumber = quoteAssemblies1[i].SequenceNumber;

                    // Repeats values that CreateNewRouterWorkCenter already copied;
                    // UnattendedOperation is set here without the null-to-false conversion.
                    routerWorkCenter.UnattendedOperation = quoteAssemblies1[i].UnattendedOperation;
                    routerWorkCenter.UnattendedPercentage = quoteAssemblies1[i].UnattendedPercentage;
                    routerWorkCenter.BatchSize = quoteAssemblies1[i].BatchSize;
                    routerWorkCenter.FabricationQuantity1 = quoteAssemblies1[i].FabricationQuantity1;
                    routerWorkCenter.FabricationQuantity2 = quoteAssemblies1[i].FabricationQuantity2;
                    routerWorkCenter.FabricationQuantity3 = quoteAssemblies1[i].FabricationQuantity3;
                    routerWorkCenter.FabricationQuantity4 = quoteAssemblies1[i].FabricationQuantity4;
                    routerWorkCenter.FabricationQuantity5 = quoteAssemblies1[i].FabricationQuantity5;
                    routerWorkCenter.ConcurrentSetups1 = quoteAssemblies1[i].ConcurrentSetups1;
                    routerWorkCenter.ConcurrentSetups2 = quoteAssemblies1[i].ConcurrentSetups2;
                    routerWorkCenter.ConcurrentSetups3 = quoteAssemblies1[i].ConcurrentSetups3;
                    routerWorkCenter.ConcurrentSetups4 = quoteAssemblies1[i].ConcurrentSetups4;
                    routerWorkCenter.ConcurrentSetups5 = quoteAssemblies1[i].ConcurrentSetups5;

                    masterRouter.AddRouterWorkCenter(routerWorkCenter);

                    // Direct children of this assembly; ToList evaluates the filter while i still
                    // holds this index.
                    List<QuoteAssembly> quoteAssembliesNew = quoteAssemblies.Where<QuoteAssembly>(delegate(QuoteAssembly qa)
                    {
                        return qa.ParentQuoteAssemblyFK == quoteAssemblies1[i].Id;
                    }).ToList<QuoteAssembly>();

                    List<RouterWorkCenter> results1 = null;

                    // Existing child work centers of the item router are loaded only when that
                    // router has a real Id.
                    if (routerWorkCenter.ItemRouter != null && routerWorkCenter.ItemRouter.Id != BusinessEntityBase.UNKNOWN_ID)
                    {
                        results1 = routerWorkCenterManager.FindByRouterId(routerWorkCenter.ItemRouter.Id, FindByRouterTypeId.AllChildRouterWorkCenters);
                    }
                    if (results1 != null)
                    {
                        int count1 = results1.Count;
                        // Children the item router already has are removed from the assembly list
                        // so they are not added twice. Matching is by operation, otherwise by
                        // item, with one assembly removed per existing work center. Example: if
                        // the item router already has a work center for operation 7, the child
                        // assembly with OperationFK 7 is dropped and only the rest go to
                        // SetChildrenAssemblies.
                        for (int j = 0; j < count1; j++)
                        {
                            RouterWorkCenter rwc1 = results1[j];
                            if (rwc1.ItemRouterFK.HasValue)
                            {
                                // Nulling the local only ends this branch; work centers that link
                                // a sub-router are not matched against assemblies.
                                rwc1 = null;
                            }
                            else if (rwc1.OperationFK.HasValue)
                            {
                                QuoteAssembly qa2 = quoteAssembliesNew.Where<QuoteAssembly>(delegate(QuoteAssembly q)
                                {
                                    return q.OperationFK == rwc1.OperationFK;
                                }).FirstOrDefault<QuoteAssembly>();
                                if (qa2 != null)
                                {
                                    quoteAssembliesNew.Remove(qa2);
                                }
                            }
                            else if (rwc1.ItemFK.HasValue)
                            {
                                QuoteAssembly qa2 = quoteAssembliesNew.Where<QuoteAssembly>(delegate(QuoteAssembly q)
                                {
                                    return q.ItemFK == rwc1.ItemFK;
                                }).FirstOrDefault<QuoteAssembly>();
                                if (qa2 != null)
                                {
                                    quoteAssembliesNew.Remove(qa2);
                                }
                            }
                        }
                    }
                    if (quoteAssembliesNew.Count > 0)
                    {
                        // The remaining children are added under itemRouter, and
                        // SetChildrenAssemblies saves that router itself.
                        SetChildrenAssemblies(quoteAssembliesNew, quoteAssemblies, itemRouter, routerUtilClass);
                    }

                }
                else
                {
                    // Plain assembly: becomes a work center on the master router itself.
                    routerWorkCenter = CreateNewRouterWorkCenter(quoteAssemblies1[i], routerUtilClass, comments);
                    // A work center with neither ItemFK nor WorkCenterFK is dropped and nothing is
                    // added.
                    if (routerWorkCenter.ItemFK == null && routerWorkCenter.WorkCenterFK == null)
                    {
                        routerWorkCenter = null;
                        continue;
                    }
                    // The live masterRouter is referenced here, unlike the copies used for
                    // sub-router links.
                    routerWorkCenter.MasterRouter = masterRouter;
                    masterRouter.AddRouterWorkCenter(routerWorkCenter);
                }
            }

            // The second save stores the master with all the added work centers; null on failure.
            if (SaveNewRouter(masterRouter, routerUtilClass.UserContext) == null)
            {
                return null;
            }

            return masterRouter;
        }

        /// <summary>
        /// Adds the given child assemblies as work centers of ItemRouter and saves it, recursing
        /// for each child that is itself a sub-assembly so every level is saved on its own router.
        /// Work centers go onto path, a CopyFrom copy of ItemRouter. Saved comments are not applied
        /// at these levels, since null is passed for comments. Save failures show SaveNewRouter's
        /// dialog but are not returned to the caller.
        /// </summary>
        public static void SetChildrenAssemblies(List<QuoteAssembly> workingQuoteAssemblies, List<QuoteAssembly> mainQuoteAssemblies, Router ItemRouter, RouterUtilClass routerUtilClass)
        {
            IRouterManager routerManager = ManagerFactory.GetInstance().GetManager<IRouterManager>();

            Router path = new Router();
            path.CopyFrom(ItemRouter);

            for (int i = 0; i < workingQuoteAssemblies.Count; i++)
            {
                if (workingQuoteAssemblies[i].ItemQuoteFK.HasValue)
                {
                    Router itemRouter = null;
                    if (workingQuoteAssemblies[i].Quote != null && workingQuoteAssemblies[i].Quote.Item != null)
                    {
                        itemRouter = routerManager.FindDefaultByItemId(workingQuoteAssemblies[i].Quote.Item.Id);
                    }

                    if (itemRouter == null)
                    {
                        itemRouter = CreateRouter(workingQuoteAssemblies[i].ItemQuoteFK.Value, routerUtilClass);
                        if (itemRouter == null)
                        {
                            // A failed sub-router creation stops this level before path is saved,
                            // and the caller is not told.
                            return;
                        }
                        itemRouter = routerManager.FindById(itemRouter.Id);
                    }
                    RouterWorkCenter routerWorkCenter = CreateNewRouterWorkCenter(workingQuoteAssemblies[i], routerUtilClass, null);

                    Router master = new Router();
                    master.CopyFrom(path);
                    routerWorkCenter.MasterRouter = master;

                    Router item = new Router();
                    item.CopyFrom(itemRouter);
                    routerWorkCenter.ItemRouter = item;

                    path.AddRouterWorkCenter(routerWorkCenter);

                    List<QuoteAssembly> quoteAssemblies1 = mainQuoteAssemblies.Where<QuoteAssembly>(delegate(QuoteAssembly qa)
                    {
                        return qa.ParentQuoteAssemblyFK == workingQuoteAssemblies[i].Id;
                    }).ToList<QuoteAssembly>();

                    if (quoteAssemblies1.Count > 0)
                    {
                        // The recursion saves the deeper router before this level's path is saved
                        // at the end.
                        SetChildrenAssemblies(quoteAssemblies1, mainQuoteAssemblies, itemRouter, routerUtilClass);
                    }
                }
                else
                {
                    RouterWorkCenter routerWorkCenter = CreateNewRouterWorkCenter(workingQuoteAssemblies[i], routerUtilClass, null);
                    // Plain work centers point at path itself, whereas sub-router links get a copy
                    // of it.
                    routerWorkCenter.MasterRouter = path;
                    path.AddRouterWorkCenter(routerWorkCenter);
                }
            }
            // Saves path, which carries ItemRouter's data plus the work centers added above.
            SaveNewRouter(path, routerUtilClass.UserContext);
        }

        /// <summary>
        /// Loads the quote by id and creates and saves a router for its item, returning null when
        /// the save fails. The quote must exist, since its fields and Item are read directly.
        /// </summary>
        public static Router CreateRouter(int itemQuoteID, RouterUtilClass routerUtilClass)
        {
            IQuoteManager quoteManager = ManagerFactory.GetInstance().GetManager<IQuoteManager>();
            Quote quote = quoteManager.FindById(itemQuoteID);

            Router itemRouter = CreateNewRouter(routerUtilClass, quote, quote.Item);
            return SaveNewRouter(itemRouter, routerUtilClass.UserContext);
        }

        /// <summary>
        /// Deletes all child work centers of the router through the manager. When saveComments is
        /// true, it returns the comments of those that have an operation, keyed by operation id;
        /// otherwise it returns an empty list. null means the delete failed and an error dialog was
        /// shown.
        /// </summary>
        public static List<RouterSaveComments> DeleteRouter(Int32 routerId, LorraniaUserContext UserContext, Boolean saveComments)
        {

            IRouterWorkCenterManager routerWorkCenterManager = ManagerFactory.GetInstance().GetManager<IRouterWorkCenterManager>();

            List<RouterWorkCenter> routerWorkCenterList = routerWorkCenterManager.FindByRouterId(routerId, FindByRouterTypeId.AllChildRouterWorkCenters);

            List<RouterSaveComments> comments = new List<RouterSaveComments>();

            // When the lookup returns null, nothing is deleted and the empty list is returned.
            if (routerWorkCenterList != null && routerWorkCenterManager != null)
            {
                if (saveComments)
                {
                    // Comments are collected before the delete, while the work centers are still
                    // loaded; CreateNewRouterWorkCenter later matches them by OperationID.
                    for (int i = 0; i < routerWorkCenterList.Count; i++)
                    {
                        if (routerWorkCenterList[i].Operation != null)
                        {
                            RouterSaveComments cmts = new RouterSaveComments();
                            cmts.Comment = routerWorkCenterList[i].Comment;
                            cmts.OperationID = routerWorkCenterList[i].Operation.Id;
                            comments.Add(cmts);
                        }
                    }
                }
                try
                {
                    routerWorkCenterManager.DeleteRouterWorkCenterList(routerWorkCenterList);
                }
                catch (Exception ex)
                {
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableDeleteDataErrorDialogMessage", new string[] { ex.ToString() }));
                    return null;
                }
            }
            return comments;
        }
    }
}
