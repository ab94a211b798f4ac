/*
 * Builds the data a work order report binds to, choosing what to attach from the code of the
 * report's type. LoadReportData reads the window's current WorkOrder and, for some codes, the
 * selected _workOrderRelease. It filters the shared tracking collections
 * (_workOrderAssemblyCollection, _workOrderCollectionCollection, _workOrderIssuingCollection) and
 * assigns the results to list properties on releases and assemblies. LoadTrackingData is called
 * first when tracking has not been loaded, and the queries after it read those collections, so
 * they depend on that call having filled them. The result is a one-element List<WorkOrder>, or
 * null when inputs are missing or the code is not handled; because the lists are set on the
 * window's own objects, each call replaces what an earlier load assigned.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.ServiceModel;
using System.Collections.ObjectModel;
using System.Windows.Media.Animation;

using Lorrania.BusinessObjects;
using Lorrania.Services;
using Lorrania.Client.Controls;

using TextBlock = System.Windows.Controls.TextBlock;
using Button = System.Windows.Controls.Button;
using ComboBox = System.Windows.Controls.ComboBox;
using TextBox = System.Windows.Controls.TextBox;
using CheckBox = System.Windows.Controls.CheckBox;
using ListViewItem = System.Windows.Controls.ListViewItem;
using ListView = System.Windows.Controls.ListView;
using UserControl = System.Windows.Controls.UserControl;

using Image = System.Windows.Controls.Image;
using MessageBox = System.Windows.MessageBox;
using DataGridCell = System.Windows.Controls.DataGridCell;
using ComboBoxItem = System.Windows.Controls.ComboBoxItem;
using DataGrid = System.Windows.Controls.DataGrid;
using Point = System.Windows.Point;
using DataGridCellInfo = System.Windows.Controls.DataGridCellInfo;
using Size = System.Windows.Size;
using System.Windows.Forms;
using DevComponents.WpfDock;
using System.Windows.Controls.Primitives;

namespace Lorrania.WorkOrders
{
    /// <summary>
    /// Interaction logic for WorkOrderMain.xaml
    /// </summary>
    public partial class WorkOrderMain : LorraniaMaintenanceWindowUserControl
    {
        /// <summary>
        /// Dispatches on reportDivision.Report.ReportType.Code through a chain of exact string
        /// comparisons. Each handled code returns either a new one-element list or null, and any
        /// other code falls through to the null at the end. C# string equality is ordinal and case
        /// sensitive, so a code with extra spaces or different casing is not handled and yields
        /// null.
        /// </summary>
        protected override object LoadReportData(ReportDivision reportDivision)
        {
            // Each link of the chain is checked before it is used, so a division with no report,
            // or a report with no type, returns null instead of throwing.
            if (reportDivision != null && reportDivision.Report != null
                && reportDivision.Report.ReportType != null)
            {
                // The code is read once here and compared by exact value in every branch below.
                string reportTypeCode = reportDivision.Report.ReportType.Code;

                // This branch fills every release of the work order, not only the selected one,
                // and sorts each release's routed assemblies by sequence.
                if (reportTypeCode == "049005")
                {
                    // Stays null when there is no current work order, and that null is what the
                    // caller receives.
                    List<WorkOrder> workOrderCollection = null;

                    if (WorkOrder != null)
                    {
                        // This branch decides whether to load by checking whether the assembly
                        // collection is null, while the other branches check _trackingLoaded, so
                        // here the load is skipped whenever the collection already exists.
                        if (_workOrderAssemblyCollection == null)
                        {
                            LoadTrackingData();
                        }

                        // Assumes WorkOrderReleaseList is non-null, because this branch does not
                        // check it the way the later branches do.
                        for (int workOrderReleaseIndex = 0; workOrderReleaseIndex < WorkOrder.WorkOrderReleaseList.Count; workOrderReleaseIndex++)
                        {
                            WorkOrderRelease workOrderRelease = WorkOrder.WorkOrderReleaseList[workOrderReleaseIndex];
                            // Routed rows are those with a WorkCenterFK for this release. Sorting
                            // by SequenceNumber turns rows with sequences 30, 10, 20 into 10, 20,
                            // 30, and LINQ OrderBy keeps rows with equal sequence in their
                            // collection order.
                            workOrderRelease.WorkOrderAssemblyList
                                = _workOrderAssemblyCollection.Where(workOrderAssembly1
                                    => workOrderAssembly1.WorkOrderReleaseFK == workOrderRelease.Id && workOrderAssembly1.WorkCenterFK != null)
                                        .OrderBy(woa => woa.SequenceNumber).ToList();

                            // For each routed row, the unrouted rows of the same release that
                            // share its SequenceNumber are split by item type code into separate
                            // lists. Each list is a fresh scan of the whole collection, so the
                            // work grows with routed rows times collection size.
                            for (int workOrderAssemblyIndex = 0; workOrderAssemblyIndex < workOrderRelease.WorkOrderAssemblyList.Count; workOrderAssemblyIndex++)
                            {
                                WorkOrderAssembly workOrderAssembly = workOrderRelease.WorkOrderAssemblyList[workOrderAssemblyIndex];
                                // Matching requires WorkCenter null, ItemRouterFK null and item
                                // type code "002". Because && stops at the first false clause,
                                // MainItem and its ItemType are dereferenced only for rows that
                                // pass the earlier checks, and such rows must have both set or
                                // this throws.
                                workOrderAssembly.WorkOrderMaterialAssemblyList
                                    = _workOrderAssemblyCollection.Where(workOrderAssembly1 => workOrderAssembly1.WorkOrderReleaseFK == workOrderRelease.Id && workOrderAssembly1.WorkCenter == null && workOrderAssembly1.SequenceNumber == workOrderAssembly.SequenceNumber && workOrderAssembly1.ItemRouterFK == null && workOrderAssembly1.MainItem.ItemType.Code == "002")
                                    .ToList();

                                // Same filter as the list above with code "003". For example, a
                                // routed row with sequence 10 gets every unrouted, router-less row
                                // of this release at sequence 10 whose item type code is "003".
                                workOrderAssembly.WorkOrderHardwareAssemblyList
                                    = _workOrderAssemblyCollection.Where(workOrderAssembly1 => workOrderAssembly1.WorkOrderReleaseFK == workOrderRelease.Id && workOrderAssembly1.WorkCenter == null && workOrderAssembly1.SequenceNumber == workOrderAssembly.SequenceNumber && workOrderAssembly1.ItemRouterFK == null && workOrderAssembly1.MainItem.ItemType.Code == "003")
                                    .ToList();

                                // Same filter with code "005"; a row appears in at most one of the
                                // five code-based lists, since its code can equal only one value.
                                workOrderAssembly.WorkOrderOutsideProcessingAssemblyList
                                    = _workOrderAssemblyCollection.Where(workOrderAssembly1 => workOrderAssembly1.WorkOrderReleaseFK == workOrderRelease.Id && workOrderAssembly1.WorkCenter == null && workOrderAssembly1.SequenceNumber == workOrderAssembly.SequenceNumber && workOrderAssembly1.ItemRouterFK == null && workOrderAssembly1.MainItem.ItemType.Code == "005")
                                    .ToList();

                                // Same filter with code "001".
                                workOrderAssembly.WorkOrderStandardAssemblyList
                                    = _workOrderAssemblyCollection.Where(workOrderAssembly1 => workOrderAssembly1.WorkOrderReleaseFK == workOrderRelease.Id && workOrderAssembly1.WorkCenter == null && workOrderAssembly1.SequenceNumber == workOrderAssembly.SequenceNumber && workOrderAssembly1.ItemRouterFK == null && workOrderAssembly1.MainItem.ItemType.Code == "001")
                                    .ToList();

                                // Same filter with code "004"; rows whose code matches none of the
                                // five values land in no code-based list.
                                workOrderAssembly.WorkOrderMiscellaneousAssemblyList
                                    = _workOrderAssemblyCollection.Where(workOrderAssembly1 => workOrderAssembly1.WorkOrderReleaseFK == workOrderRelease.Id && workOrderAssembly1.WorkCenter == null && workOrderAssembly1.SequenceNumber == workOrderAssembly.SequenceNumber && workOrderAssembly1.ItemRouterFK == null && workOrderAssembly1.MainItem.ItemType.Code == "004")
                                    .ToList();

                                // Attached rows are unrouted rows at the same sequence that do
                                // have an ItemRouterFK. They are excluded from the code-based
                                // lists above by their ItemRouterFK == null clause, so this filter
                                // never reads MainItem.
                                workOrderAssembly.WorkOrderAttchedAssemblyList
                                    = _workOrderAssemblyCollection.Where(workOrderAssembly1 => workOrderAssembly1.WorkOrderReleaseFK == workOrderRelease.Id && workOrderAssembly1.WorkCenter == null && workOrderAssembly1.SequenceNumber == workOrderAssembly.SequenceNumber && workOrderAssembly1.ItemRouterFK != null
                                    ).ToList();
                            }
                        }

                        // The report receives the live WorkOrder, so the lists assigned above are
                        // visible to any other code holding the same instance.
                        workOrderCollection = new List<WorkOrder>();
                        workOrderCollection.Add(WorkOrder);
                    }

                    // Returns null when WorkOrder was null.
                    return workOrderCollection;                    
                }
                else
                {
                    // This branch works on the selected release only and also records it as the
                    // work order's selected release list.
                    if (reportTypeCode == "049001")
                    {
                        List<WorkOrder> workOrderCollection = null;

                        // Both the work order and a selected release are required; if either is
                        // missing the result is null and no lists are touched.
                        if (WorkOrder != null
                            && _workOrderRelease != null)
                        {
                            if (!_trackingLoaded)
                            {
                                LoadTrackingData();
                            }

                            // Same routed-row query as the all-releases branch, but keyed on
                            // _workOrderRelease.Id.
                            _workOrderRelease.WorkOrderAssemblyList
                                = _workOrderAssemblyCollection.Where(workOrderAssembly1
                                    => workOrderAssembly1.WorkOrderReleaseFK == _workOrderRelease.Id && workOrderAssembly1.WorkCenterFK != null)
                                        .OrderBy(woa => woa.SequenceNumber).ToList();

                            // The child filters here differ from the all-releases branch: they
                            // test WorkCenterFK rather than WorkCenter, and they require ItemFK to
                            // be non-null rather than ItemRouterFK to be null.
                            for (int workOrderAssemblyIndex = 0; workOrderAssemblyIndex < _workOrderRelease.WorkOrderAssemblyList.Count; workOrderAssemblyIndex++)
                            {
                                WorkOrderAssembly workOrderAssembly = _workOrderRelease.WorkOrderAssemblyList[workOrderAssemblyIndex];
                                // Takes unrouted rows with an item at this sequence and item type
                                // code "002". As above, MainItem.ItemType is dereferenced only
                                // after the earlier clauses pass.
                                workOrderAssembly.WorkOrderMaterialAssemblyList
                                    = _workOrderAssemblyCollection.Where(workOrderAssembly1 => workOrderAssembly1.WorkOrderReleaseFK == _workOrderRelease.Id && workOrderAssembly1.WorkCenterFK == null && workOrderAssembly1.ItemFK != null && workOrderAssembly1.SequenceNumber == workOrderAssembly.SequenceNumber && workOrderAssembly1.MainItem.ItemType.Code == "002")
                                    .ToList();

                                // Same filter with code "003".
                                workOrderAssembly.WorkOrderHardwareAssemblyList
                                    = _workOrderAssemblyCollection.Where(workOrderAssembly1 => workOrderAssembly1.WorkOrderReleaseFK == _workOrderRelease.Id && workOrderAssembly1.WorkCenterFK == null && workOrderAssembly1.ItemFK != null && workOrderAssembly1.SequenceNumber == workOrderAssembly.SequenceNumber && workOrderAssembly1.MainItem.ItemType.Code == "003")
                                    .ToList();

                                // Same filter with code "005".
                                workOrderAssembly.WorkOrderOutsideProcessingAssemblyList
                                    = _workOrderAssemblyCollection.Where(workOrderAssembly1 => workOrderAssembly1.WorkOrderReleaseFK == _workOrderRelease.Id && workOrderAssembly1.WorkCenterFK == null && workOrderAssembly1.ItemFK != null && workOrderAssembly1.SequenceNumber == workOrderAssembly.SequenceNumber && workOrderAssembly1.MainItem.ItemType.Code == "005")
                                    .ToList();

                                // Same filter with code "001".
                                workOrderAssembly.WorkOrderStandardAssemblyList
                                    = _workOrderAssemblyCollection.Where(workOrderAssembly1 => workOrderAssembly1.WorkOrderReleaseFK == _workOrderRelease.Id && workOrderAssembly1.WorkCenterFK == null && workOrderAssembly1.ItemFK != null && workOrderAssembly1.SequenceNumber == workOrderAssembly.SequenceNumber && workOrderAssembly1.MainItem.ItemType.Code == "001")
                                    .ToList();

                                // Same filter with code "004".
                                workOrderAssembly.WorkOrderMiscellaneousAssemblyList
                                    = _workOrderAssemblyCollection.Where(workOrderAssembly1 => workOrderAssembly1.WorkOrderReleaseFK == _workOrderRelease.Id && workOrderAssembly1.WorkCenterFK == null && workOrderAssembly1.ItemFK != null && workOrderAssembly1.SequenceNumber == workOrderAssembly.SequenceNumber && workOrderAssembly1.MainItem.ItemType.Code == "004")
                                    .ToList();

                                // Rows with an ItemRouterFK at the same sequence. Unlike the
                                // all-releases branch, nothing here stops such a row from also
                                // appearing in one of the code-based lists when it has an item.
                                workOrderAssembly.WorkOrderAttchedAssemblyList
                                    = _workOrderAssemblyCollection.Where(workOrderAssembly1 => workOrderAssembly1.WorkOrderReleaseFK == _workOrderRelease.Id && workOrderAssembly1.WorkCenterFK == null && workOrderAssembly1.ItemRouterFK != null && workOrderAssembly1.SequenceNumber == workOrderAssembly.SequenceNumber).ToList();
                            }

                            // A new list replaces any previous selection, so after this call the
                            // selection holds exactly the one release.
                            WorkOrder.SelectedWorkOrderReleaseList = new List<WorkOrderRelease>();
                            WorkOrder.SelectedWorkOrderReleaseList.Add(_workOrderRelease);
                            workOrderCollection = new List<WorkOrder>();
                            // The returned work order is the live instance, carrying both the full
                            // release list and the one-entry selection.
                            workOrderCollection.Add(WorkOrder);                            
                        }

                        // Returns null when the work order or the selected release was missing.
                        return workOrderCollection;
                    }
                    else
                    {
                        // This branch neither loads tracking data nor assigns any list; it only
                        // wraps the current work order.
                        if (reportTypeCode == "049006")
                        {
                            List<WorkOrder> workOrderCollection = null;

                            if (WorkOrder != null)
                            {
                                workOrderCollection = new List<WorkOrder>();
                                workOrderCollection.Add(WorkOrder);
                            }

                            // Returns null when there is no current work order.
                            return workOrderCollection;
                        }
                        else
                        {
                            // This branch attaches labor rows with their collection records and
                            // bill-of-material rows with their issuing records, for every release
                            // of the work order.
                            if (reportTypeCode == "049007")
                            {
                                // Returns null when there is no current work order, as in the
                                // other branches.
                                List<WorkOrder> workOrderCollection = null;

                                if (WorkOrder != null)
                                {
                                    // The load runs only once per window state, as recorded by
                                    // _trackingLoaded; later calls reuse the collections already
                                    // held.
                                    if (!_trackingLoaded)
                                    {
                                        LoadTrackingData();
                                    }

                                    // The list is created before the release check, so a work
                                    // order with a null release list is still returned, just
                                    // without any lists attached.
                                    workOrderCollection = new List<WorkOrder>();

                                    if (WorkOrder.WorkOrderReleaseList != null)
                                    {
                                        // Each release is filled independently from the same
                                        // shared collections.
                                        for (int workOrderReleaseIndex = 0; workOrderReleaseIndex < WorkOrder.WorkOrderReleaseList.Count; workOrderReleaseIndex++)
                                        {
                                            WorkOrderRelease workOrderRelease = WorkOrder.WorkOrderReleaseList[workOrderReleaseIndex];
                                            // Labor rows are the rows of this release that have a
                                            // WorkCenter. They are not sorted, so they keep the
                                            // order of the collection.
                                            workOrderRelease.WorkOrderLaborAssemblyList
                                                = _workOrderAssemblyCollection.Where(workOrderAssembly1
                                                    => workOrderAssembly1.WorkOrderReleaseFK == workOrderRelease.Id && workOrderAssembly1.WorkCenter != null)
                                                        .ToList();

                                            // Each labor row gets the collection records whose
                                            // WorkOrderAssemblyNumber equals the row's Id; a row
                                            // with no records gets an empty list, not null.
                                            for (int workOrderAssemblyIndex = 0; workOrderAssemblyIndex < workOrderRelease.WorkOrderLaborAssemblyList.Count; workOrderAssemblyIndex++)
                                            {
                                                WorkOrderAssembly workOrderAssembly = workOrderRelease.WorkOrderLaborAssemblyList[workOrderAssemblyIndex];
                                                workOrderAssembly.WorkOrderCollectionList
                                                    = _workOrderCollectionCollection.Where(workOrderCollection1 => workOrderCollection1.WorkOrderAssemblyNumber == workOrderAssembly.Id).ToList();
                                            }

                                            // Bill-of-material rows are the complement of the
                                            // labor rows within this release, namely those without
                                            // a WorkCenter, so every row of the release lands in
                                            // exactly one of the two lists.
                                            workOrderRelease.WorkOrderBillOfMaterialAssemblyList
                                                = _workOrderAssemblyCollection.Where(workOrderAssembly1 => workOrderAssembly1.WorkOrderReleaseFK == workOrderRelease.Id && workOrderAssembly1.WorkCenter == null)
                                                    .ToList();

                                            // Each bill-of-material row gets its issuing records,
                                            // matched by WorkOrderAssemblyNumber against the row's
                                            // Id, in the same way as the collection records above.
                                            for (int workOrderAssemblyIndex = 0; workOrderAssemblyIndex < workOrderRelease.WorkOrderBillOfMaterialAssemblyList.Count; workOrderAssemblyIndex++)
                                            {
                                                WorkOrderAssembly workOrderAssembly = workOrderRelease.WorkOrderBillOfMaterialAssemblyList[workOrderAssemblyIndex];
                                                workOrderAssembly.WorkOrderIssuingList
                                                    = _workOrderIssuingCollection.Where(workOrderIssuingCollection1 => workOrderIssuingCollection1.WorkOrderAssemblyNumber == workOrderAssembly.Id).ToList();
                                            }
                                        }
                                    }

                                    // The live work order is returned, carrying the lists just
                                    // assigned.
                                    workOrderCollection.Add(WorkOrder);
                                }

                                // Returns null when there is no current work order.
                                return workOrderCollection;
                            }
                            else
                            {
                                // This branch runs the same steps as the branch above, attaching
                                // labor with collections and bill of material with issuing for
                                // every release.
                                if (reportTypeCode == "049008")
                                {
                                    // Returns null when there is no current work order.
                                    List<WorkOrder> workOrderCollection = null;

                                    if (WorkOrder != null)
                                    {
                                        // Loads tracking data only when _trackingLoaded is false.
                                        if (!_trackingLoaded)
                                        {
                                            LoadTrackingData();
                                        }

                                        // As above, a null release list still yields a one-element
                                        // result.
                                        workOrderCollection = new List<WorkOrder>();

                                        if (WorkOrder.WorkOrderReleaseList != null)
                                        {
                                            for (int workOrderReleaseIndex = 0; workOrderReleaseIndex < WorkOrder.WorkOrderReleaseList.Count; workOrderReleaseIndex++)
                                            {
                                                WorkOrderRelease workOrderRelease = WorkOrder.WorkOrderReleaseList[workOrderReleaseIndex];
                                                // Labor rows for this release are those whose
                                                // WorkCenter is set.
                                                workOrderRelease.WorkOrderLaborAssemblyList
                                                    = _workOrderAssemblyCollection.Where(workOrderAssembly1
                                                        => workOrderAssembly1.WorkOrderReleaseFK == workOrderRelease.Id && workOrderAssembly1.WorkCenter != null)
                                                            .ToList();

                                                // For example, a labor row with Id 7 receives every
                                                // collection record whose WorkOrderAssemblyNumber is
                                                // 7.
                                                for (int workOrderAssemblyIndex = 0; workOrderAssemblyIndex < workOrderRelease.WorkOrderLaborAssemblyList.Count; workOrderAssemblyIndex++)
                                                {
                                                    WorkOrderAssembly workOrderAssembly = workOrderRelease.WorkOrderLaborAssemblyList[workOrderAssemblyIndex];
                                                    workOrderAssembly.WorkOrderCollectionList
                                                        = _workOrderCollectionCollection.Where(workOrderCollection1 => workOrderCollection1.WorkOrderAssemblyNumber == workOrderAssembly.Id).ToList();
                                                }

                                                // Bill-of-material rows for this release are those
                                                // with no WorkCenter.
                                                workOrderRelease.WorkOrderBillOfMaterialAssemblyList
                                                    = _workOrderAssemblyCollection.Where(workOrderAssembly1 => workOrderAssembly1.WorkOrderReleaseFK == workOrderRelease.Id && workOrderAssembly1.WorkCenter == null)
                                                        .ToList();

                                                // Each bill-of-material row receives its issuing
                                                // records by Id.
                                                for (int workOrderAssemblyIndex = 0; workOrderAssemblyIndex < workOrderRelease.WorkOrderBillOfMaterialAssemblyList.Count; workOrderAssemblyIndex++)
                                                {
                                                    WorkOrderAssembly workOrderAssembly = workOrderRelease.WorkOrderBillOfMaterialAssemblyList[workOrderAssemblyIndex];
                                                    workOrderAssembly.WorkOrderIssuingList
                                                        = _workOrderIssuingCollection.Where(workOrderIssuingCollection1 => workOrderIssuingCollection1.WorkOrderAssemblyNumber == workOrderAssembly.Id).ToList();
                                                }
                                            }
                                        }

                                        // Returns the live work order.
                                        workOrderCollection.Add(WorkOrder);
                                    }

                                    // Returns null when there is no current work order.
                                    return workOrderCollection;
                                }
                                else
                                {
                                    // This branch does the labor and bill-of-material work for the
                                    // selected release only, and returns a copy of the work order
                                    // that lists just that release.
                                    if (reportTypeCode == "049009")
                                    {
                                        // Returns null unless both the work order and a selected
                                        // release exist.
                                        List<WorkOrder> workOrderCollection = null;

                                        if (WorkOrder != null
                                            && _workOrderRelease != null)
                                        {
                                            // Loads tracking data only when _trackingLoaded is
                                            // false.
                                            if (!_trackingLoaded)
                                            {
                                                LoadTrackingData();
                                            }

                                            workOrderCollection = new List<WorkOrder>();

                                            // A separate WorkOrder is built so the report can show
                                            // a single release without changing the live work
                                            // order's release list.
                                            WorkOrder workOrderClone = new WorkOrder();
                                            workOrderClone.CopyIncludeChildrenFrom(WorkOrder);
                                            // The release list copied from the source is replaced
                                            // with an empty collection, so the copy ends up with
                                            // only the release added below.
                                            workOrderClone.WorkOrderReleaseList = new ObservableCollection<WorkOrderRelease>();
                                            // The lists are assigned on _workOrderRelease itself,
                                            // the window's selected release, before it is passed
                                            // to the copy.
                                            _workOrderRelease.WorkOrderLaborAssemblyList = _workOrderAssemblyCollection.Where(workOrderAssembly1 => workOrderAssembly1.WorkOrderReleaseFK == _workOrderRelease.Id && workOrderAssembly1.WorkCenter != null).ToList();

                                            // Each labor row of the selected release gets its
                                            // collection records by Id.
                                            for (int workOrderAssemblyIndex = 0; workOrderAssemblyIndex < _workOrderRelease.WorkOrderLaborAssemblyList.Count; workOrderAssemblyIndex++)
                                            {
                                                WorkOrderAssembly workOrderAssembly = _workOrderRelease.WorkOrderLaborAssemblyList[workOrderAssemblyIndex];
                                                workOrderAssembly.WorkOrderCollectionList
                                                    = _workOrderCollectionCollection.Where(workOrderCollection1 => workOrderCollection1.WorkOrderAssemblyNumber == workOrderAssembly.Id).ToList();
                                            }

                                            // Rows of the selected release without a WorkCenter
                                            // form its bill-of-material list.
                                            _workOrderRelease.WorkOrderBillOfMaterialAssemblyList = _workOrderAssemblyCollection.Where(workOrderAssembly1 => workOrderAssembly1.WorkOrderReleaseFK == _workOrderRelease.Id && workOrderAssembly1.WorkCenter == null).ToList();

                                            // Each bill-of-material row gets its issuing records
                                            // by Id.
                                            for (int workOrderAssemblyIndex = 0; workOrderAssemblyIndex < _workOrderRelease.WorkOrderBillOfMaterialAssemblyList.Count; workOrderAssemblyIndex++)
                                            {
                                                WorkOrderAssembly workOrderAssembly = _workOrderRelease.WorkOrderBillOfMaterialAssemblyList[workOrderAssemblyIndex];
                                                workOrderAssembly.WorkOrderIssuingList
                                                    = _workOrderIssuingCollection.Where(workOrderIssuingCollection1 => workOrderIssuingCollection1.WorkOrderAssemblyNumber == workOrderAssembly.Id).ToList();
                                            }

                                            // Called only after all lists are assigned, so the
                                            // release passed to the copy already carries them.
                                            workOrderClone.AddWorkOrderRelease(_workOrderRelease);
                                            // The result holds the copy, not the live WorkOrder.
                                            workOrderCollection.Add(workOrderClone);
                                        }

                                        // Returns null when the work order or the selected release
                                        // was missing.
                                        return workOrderCollection;
                                    }
                                    else
                                    {
                                        // This branch attaches only labor rows and their
                                        // collection records, for every release; bill-of-material
                                        // and issuing lists are not touched.
                                        if (reportTypeCode == "049010")
                                        {
                                            // Returns null when there is no current work order.
                                            List<WorkOrder> workOrderCollection = null;

                                            if (WorkOrder != null)
                                            {
                                                // Loads tracking data only when _trackingLoaded is
                                                // false.
                                                if (!_trackingLoaded)
                                                {
                                                    LoadTrackingData();
                                                }

                                                // Created before the release check, so a work order
                                                // without releases is still returned.
                                                workOrderCollection = new List<WorkOrder>();

                                                if (WorkOrder.WorkOrderReleaseList != null)
                                                {
                                                    for (int workOrderReleaseIndex = 0; workOrderReleaseIndex < WorkOrder.WorkOrderReleaseList.Count; workOrderReleaseIndex++)
                                                    {
                                                        WorkOrderRelease workOrderRelease = WorkOrder.WorkOrderReleaseList[workOrderReleaseIndex];
                                                        // Labor rows for this release are those whose
                                                        // WorkCenter is set, in collection order.
                                                        workOrderRelease.WorkOrderLaborAssemblyList
                                                            = _workOrderAssemblyCollection.Where(workOrderAssembly1
                                                                => workOrderAssembly1.WorkOrderReleaseFK == workOrderRelease.Id && workOrderAssembly1.WorkCenter != null)
                                                                    .ToList();

                                                        // Each labor row gets the collection records whose
                                                        // WorkOrderAssemblyNumber equals its Id.
                                                        for (int workOrderAssemblyIndex = 0; workOrderAssemblyIndex < workOrderRelease.WorkOrderLaborAssemblyList.Count; workOrderAssemblyIndex++)
                                                        {
                                                            WorkOrderAssembly workOrderAssembly = workOrderRelease.WorkOrderLaborAssemblyList[workOrderAssemblyIndex];
                                                            workOrderAssembly.WorkOrderCollectionList
                                                                = _workOrderCollectionCollection.Where(workOrderCollection1 => workOrderCollection1.WorkOrderAssemblyNumber == workOrderAssembly.Id).ToList();
                                                        }
                                                    }
                                                }

                                                // Returns the live work order.
                                                workOrderCollection.Add(WorkOrder);
                                            }

                                            // Returns null when there is no current work order.
                                            return workOrderCollection;
                                        }
                                        else
                                        {
                                            // This branch does the labor-only work for the
                                            // selected release and returns a single-release copy.
                                            if (reportTypeCode == "049011")
                                            {
                                                // Returns null unless both the work order and a
                                                // selected release exist.
                                                List<WorkOrder> workOrderCollection = null;

                                                if (WorkOrder != null
                                                    && _workOrderRelease != null)
                                                {
                                                    // Loads tracking data only when _trackingLoaded is
                                                    // false.
                                                    if (!_trackingLoaded)
                                                    {
                                                        LoadTrackingData();
                                                    }

                                                    workOrderCollection = new List<WorkOrder>();

                                                    // The copy keeps the live work order's release list
                                                    // unchanged.
                                                    WorkOrder workOrderClone = new WorkOrder();
                                                    workOrderClone.CopyIncludeChildrenFrom(WorkOrder);
                                                    // Cleared so the copy lists only the selected
                                                    // release.
                                                    workOrderClone.WorkOrderReleaseList = new ObservableCollection<WorkOrderRelease>();
                                                    // Labor rows of the selected release are those whose
                                                    // WorkCenter is set; the list is assigned on the
                                                    // live release.
                                                    _workOrderRelease.WorkOrderLaborAssemblyList = _workOrderAssemblyCollection.Where(workOrderAssembly1 => workOrderAssembly1.WorkOrderReleaseFK == _workOrderRelease.Id && workOrderAssembly1.WorkCenter != null).ToList();

                                                    // Each labor row gets its collection records by Id.
                                                    for (int workOrderAssemblyIndex = 0; workOrderAssemblyIndex < _workOrderRelease.WorkOrderLaborAssemblyList.Count; workOrderAssemblyIndex++)
                                                    {
                                                        WorkOrderAssembly workOrderAssembly = _workOrderRelease.WorkOrderLaborAssemblyList[workOrderAssemblyIndex];
                                                        workOrderAssembly.WorkOrderCollectionList
                                                            = _workOrderCollectionCollection.Where(workOrderCollection1 => workOrderCollection1.WorkOrderAssemblyNumber == workOrderAssembly.Id).ToList();
                                                    }

                                                    // Added after the labor lists are set, so the copy's
                                                    // release carries them.
                                                    workOrderClone.AddWorkOrderRelease(_workOrderRelease);
                                                    workOrderCollection.Add(workOrderClone);
                                                }

                                                // Returns null when the work order or the selected
                                                // release was missing.
                                                return workOrderCollection;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }            
            // Reached when the report, its type or the division is missing, or when the type code
            // matches no branch above.
            return null;
        }
    }
}
